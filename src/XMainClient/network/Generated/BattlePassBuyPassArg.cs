/*
 * Buys the battle pass itself. oArg is filled by the caller and written by Serialize. The reply
 * decoded by DeSerialize is kept in oRes. Process or OnTimeout then forwards to
 * Process_RpcC2G_BattlePassBuyPass.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 购买通行证 
    /// </summary>
	internal class RpcC2G_BattlePassBuyPass : Rpc 
	{
		public static uint s_rpcType = 59363u;
		public override uint GetRpcType()
		{
			return 59363u;
		}
		public BattlePassBuyPassArg oArg = new BattlePassBuyPassArg();
		public BattlePassBuyPassRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<BattlePassBuyPassArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<BattlePassBuyPassRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			// oRes is still null until DeSerialize has assigned it, so DeSerialize has to run
			// before Process for the handler to see a reply.
			Process_RpcC2G_BattlePassBuyPass.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_BattlePassBuyPass.OnTimeout(this.oArg);
		}
	}
}
