/*
 * Claims a battle pass reward. oArg is written to the stream by protobuf-net, and the decoded
 * response lands in oRes. Process and OnTimeout route to the two static methods of
 * Process_RpcC2G_BattlePassTakeReward.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 领取通行证奖励 
    /// </summary>
	internal class RpcC2G_BattlePassTakeReward : Rpc 
	{
		/// <summary>
		/// Mirrors GetRpcType: both hold 55476, so changing the id means changing both.
		/// </summary>
		public static uint s_rpcType = 55476u;
		public override uint GetRpcType()
		{
			return 55476u;
		}
		public BattlePassTakeRewardArg oArg = new BattlePassTakeRewardArg();
		public BattlePassTakeRewardRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<BattlePassTakeRewardArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<BattlePassTakeRewardRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2G_BattlePassTakeReward.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_BattlePassTakeReward.OnTimeout(this.oArg);
		}
	}
}
