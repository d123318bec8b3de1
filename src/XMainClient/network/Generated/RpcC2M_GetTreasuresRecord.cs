/*
 * Sends a GetTreasuresRecordArg and decodes a GetTreasuresRecordRes into oRes. Process forwards
 * both to Process_RpcC2M_GetTreasuresRecord.OnReply after the base processing.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 查看寻宝记录 
    /// </summary>
	internal class RpcC2M_GetTreasuresRecord : Rpc 
	{
		public override uint GetRpcType()
		{
			// The id 33207 exists only here; this class has no s_rpcType field.
			return 33207u;
		}
		public GetTreasuresRecordArg oArg = new GetTreasuresRecordArg();
		public GetTreasuresRecordRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<GetTreasuresRecordArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<GetTreasuresRecordRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2M_GetTreasuresRecord.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2M_GetTreasuresRecord.OnTimeout(this.oArg);
		}
	}
}
