/*
 * Sends a FollowerReqArg and decodes a FollowerReqRes into oRes. Process and OnTimeout forward to
 * the Process_RpcC2G_FollowerReqAll hooks.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 通用数据请求 
    /// </summary>
	internal class RpcC2G_FollowerReqAll : Rpc 
	{
		public override uint GetRpcType()
		{
			// The id 9555 is returned only here; this class has no s_rpcType field.
			return 9555u;
		}
		public FollowerReqArg oArg = new FollowerReqArg();
		public FollowerReqRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<FollowerReqArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<FollowerReqRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2G_FollowerReqAll.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_FollowerReqAll.OnTimeout(this.oArg);
		}
	}
}
