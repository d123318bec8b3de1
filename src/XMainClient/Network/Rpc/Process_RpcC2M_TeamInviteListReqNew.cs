/*
 * Handles the team invite list reply: a null reply is dropped, a failing error code shows as a
 * system tip, and only a successful reply reaches XTeamInviteDocument.OnGetInviteList.
 */
using TALNEVEX;
using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient
{
	internal class Process_RpcC2M_TeamInviteListReqNew
	{
		public static void OnReply(TeamInviteListReqArg oArg, TeamInviteListReqRes oRes)
		{
			if (oRes == null)
			{
				return;
			}
			if (oRes.errorcode != ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.errorcode, "fece00");
				return;
			}
			XDocuments.GetSpecificDocument<XTeamInviteDocument>(XTeamInviteDocument.uuID).OnGetInviteList(oRes);
		}

		public static void OnTimeout(TeamInviteListReqArg oArg)
		{
		}
	}
}
