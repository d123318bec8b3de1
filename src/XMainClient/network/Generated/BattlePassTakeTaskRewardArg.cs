/*
 * Claims a battle pass task reward. Serialize sends oArg, and DeSerialize replaces oRes with the
 * decoded reply. Process then gives both to Process_RpcC2G_BattlePassTakeTaskReward.OnReply.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 领取任务奖励 
    /// </summary>
	internal class RpcC2G_BattlePassTakeTaskReward : Rpc 
	{
		public static uint s_rpcType = 29453u;
		public override uint GetRpcType()
		{
			return 29453u;
		}
		/// <summary>
		/// Created up front so callers can set its fields before sending; the reply handler later
		/// reads task_id back from this same object.
		/// </summary>
		public BattlePassTakeTaskRewardArg oArg = new BattlePassTakeTaskRewardArg();
		public BattlePassTakeTaskRewardRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<BattlePassTakeTaskRewardArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<BattlePassTakeTaskRewardRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2G_BattlePassTakeTaskReward.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_BattlePassTakeTaskReward.OnTimeout(this.oArg);
		}
	}
}
