/*
 * Buys a battle pass level. Callers fill oArg before sending. Serialize writes oArg with
 * protobuf-net, and DeSerialize stores the decoded reply in oRes. Process then hands both to
 * Process_RpcC2G_BattlePassBuyLevel.OnReply, and OnTimeout hands only oArg to that class's
 * OnTimeout.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 购买等级 
    /// </summary>
	internal class RpcC2G_BattlePassBuyLevel : Rpc 
	{
		/// <summary>
		/// Holds the same number GetRpcType returns, 9310.
		/// </summary>
		public static uint s_rpcType = 9310u;
		public override uint GetRpcType()
		{
			return 9310u;
		}
		public BattlePassBuyLevelArg oArg = new BattlePassBuyLevelArg();
		public BattlePassBuyLevelRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<BattlePassBuyLevelArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<BattlePassBuyLevelRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2G_BattlePassBuyLevel.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_BattlePassBuyLevel.OnTimeout(this.oArg);
		}
	}
}
