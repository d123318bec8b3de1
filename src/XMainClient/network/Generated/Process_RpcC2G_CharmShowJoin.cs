/*
 * Handles a sign-up reply. A nonzero errorno is shown as a tip and stops handling; zero means the
 * week fashion show document's OnCompetitionSuccess runs.
 */
using IFix.Core;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;
namespace XMainClient
{
    /// <summary>
    /// 报名。 
    /// </summary>
	internal class Process_RpcC2G_CharmShowJoin
	{
		[XID(12321)]
		public static void OnReply(EmptyData oArg, ErrorInfo oRes)
		{
			// errorno is a plain uint here, so a nonzero value such as 5 is cast to ErrorCode
			// before being shown.
			if (oRes.errorno != 0u)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip((TALNEVEX.ErrorCode)oRes.errorno, "fece00");
				return;
			}
			XDocuments.GetSpecificDocument<XWeekFashionShowDocument>(XWeekFashionShowDocument.uuID).OnCompetitionSuccess();
		}
		[XID(12322)]
		public static void OnTimeout(EmptyData oArg)
		{
		}
	}
}
