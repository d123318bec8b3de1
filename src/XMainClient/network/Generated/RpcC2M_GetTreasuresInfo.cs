/*
 * Sends a GetTreasuresInfoArg and stores the decoded GetTreasuresInfoRes in oRes. Process and
 * OnTimeout forward to the Process_RpcC2M_GetTreasuresInfo hooks.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 获取寻宝信息 
    /// </summary>
	internal class RpcC2M_GetTreasuresInfo : Rpc 
	{
		public override uint GetRpcType()
		{
			// The id 41031 appears only in this method; this class has no static copy of it.
			return 41031u;
		}
		public GetTreasuresInfoArg oArg = new GetTreasuresInfoArg();
		public GetTreasuresInfoRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<GetTreasuresInfoArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<GetTreasuresInfoRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2M_GetTreasuresInfo.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2M_GetTreasuresInfo.OnTimeout(this.oArg);
		}
	}
}
