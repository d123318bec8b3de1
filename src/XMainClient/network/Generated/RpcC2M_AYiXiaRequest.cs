/*
 * Declares RpcC2G_AYiXiaRequest. It sends an AYiXiaRequestArg and decodes an AYiXiaRequestRes into
 * oRes. Process and OnTimeout forward to Process_RpcC2G_AYiXiaRequest.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 否极泰来通用数据请求 
    /// </summary>
	internal class RpcC2G_AYiXiaRequest : Rpc 
	{
		public override uint GetRpcType()
		{
			// The id 63847 exists only in this method; this class has no static s_rpcType copy.
			return 63847u;
		}
		public AYiXiaRequestArg oArg = new AYiXiaRequestArg();
		public AYiXiaRequestRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<AYiXiaRequestArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<AYiXiaRequestRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2G_AYiXiaRequest.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_AYiXiaRequest.OnTimeout(this.oArg);
		}
	}
}
