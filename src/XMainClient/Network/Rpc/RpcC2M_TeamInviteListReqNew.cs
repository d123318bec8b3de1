/*
 * Requests the team invite list as RPC type 47104; its reply handler forwards only successful
 * replies to XTeamInviteDocument.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	internal class RpcC2M_TeamInviteListReqNew : Rpc
	{
		public override uint GetRpcType()
		{
			return 47104U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<TeamInviteListReqArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<TeamInviteListReqRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2M_TeamInviteListReqNew.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2M_TeamInviteListReqNew.OnTimeout(this.oArg);
		}

		public TeamInviteListReqArg oArg = new TeamInviteListReqArg();

		/// <summary>
		/// Stays null on a timeout, since only DeSerialize assigns it.
		/// </summary>
		public TeamInviteListReqRes oRes;
	}
}
