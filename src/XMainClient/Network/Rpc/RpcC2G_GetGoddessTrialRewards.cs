/*
 * Serializes oArg with protobuf to send, reads the reply into oRes, then hands both to
 * Process_RpcC2G_GetGoddessTrialRewards, which shows a refusal's tip or refreshes the visible
 * thanksgiving dialog; a timeout passes only oArg there.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	// Asks the game server for the goddess trial's rewards.
	internal class RpcC2G_GetGoddessTrialRewards : Rpc
	{
		public override uint GetRpcType()
		{
			return 26184U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<GetGoddessTrialRewardsArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<GetGoddessTrialRewardsRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2G_GetGoddessTrialRewards.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2G_GetGoddessTrialRewards.OnTimeout(this.oArg);
		}

		public GetGoddessTrialRewardsArg oArg = new GetGoddessTrialRewardsArg();

		/// <summary>
		/// Stays null until DeSerialize reads a reply.
		/// </summary>
		public GetGoddessTrialRewardsRes oRes;
	}
}
