/*
 * Requests the battle pass screen data. Serialize encodes oArg with protobuf-net and DeSerialize
 * decodes the reply into oRes. Process passes both to Process_RpcC2G_BattlePassInfo.OnReply, and a
 * timeout passes only oArg.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 通行证界面数据请求 
    /// </summary>
	internal class RpcC2G_BattlePassInfo : Rpc 
	{
		public static uint s_rpcType = 5188u;
		public override uint GetRpcType()
		{
			return 5188u;
		}
		public BattlePassInfoArg oArg = new BattlePassInfoArg();
		public BattlePassInfoRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<BattlePassInfoArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<BattlePassInfoRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2G_BattlePassInfo.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			// The object handed to OnTimeout is dropped; the handler gets only the request that
			// went unanswered.
			Process_RpcC2G_BattlePassInfo.OnTimeout(this.oArg);
		}
	}
}
