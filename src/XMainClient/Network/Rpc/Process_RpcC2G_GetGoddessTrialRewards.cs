using TALNEVEX;
using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient
{
	// The rewards reach the bag through the server's item update; the reply only says whether they
	// were given. A refusal shows its tip; otherwise the thanksgiving dialog, which asks for them,
	// shows its progress anew.
	internal class Process_RpcC2G_GetGoddessTrialRewards
	{
		public static void OnReply(GetGoddessTrialRewardsArg oArg, GetGoddessTrialRewardsRes oRes)
		{
			if (oRes.errorcode != ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.errorcode, "fece00");
				return;
			}
			if (DlgBase<ThanksgivingDlg, ThanksgivingBehaviour>.singleton.IsVisible())
			{
				DlgBase<ThanksgivingDlg, ThanksgivingBehaviour>.singleton.Refresh();
			}
		}

		public static void OnTimeout(GetGoddessTrialRewardsArg oArg)
		{
		}
	}
}
