/*
 * Declares RpcC2G_HuanleCardRequest. It sends a HuanleCardRequestArg and decodes a
 * HuanleCardRequestRes into oRes. Process and OnTimeout route to Process_RpcC2G_HuanleCardRequest.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 欢乐卡牌通用请求
    /// </summary>
	internal class RpcC2G_HuanleCardRequest : Rpc 
	{
		public override uint GetRpcType()
		{
			// The id 12014 is returned only here; this class keeps no static copy.
			return 12014u;
		}
		public HuanleCardRequestArg oArg = new HuanleCardRequestArg();
		public HuanleCardRequestRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<HuanleCardRequestArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<HuanleCardRequestRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2G_HuanleCardRequest.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_HuanleCardRequest.OnTimeout(this.oArg);
		}
	}
}
