/*
 * Handles a vote reply. The week fashion show document is looked up first, then a failing error is
 * shown as a tip and handling returns. On success the PK data is applied for the voted role.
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
    /// 点赞投票。 
    /// </summary>
	internal class Process_RpcC2G_CharmShowLikeNew
	{
		[XID(12323)]
		public static void OnReply(CharmShowLikeArg oArg, CharmShowPkRes oRes)
		{
			XWeekFashionShowDocument specificDocument = XDocuments.GetSpecificDocument<XWeekFashionShowDocument>(XWeekFashionShowDocument.uuID);
			if (oRes.error != TALNEVEX.ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.error, "fece00");
				return;
			}
			// Passes the roleid the vote was cast for, taken from the request, plus true for the
			// last flag. The PK-change handler passes 0 and false in those two places instead.
			specificDocument.OnGetFashionShowVsInfo(oRes, true, oArg.roleid, true);
		}
		[XID(12324)]
		public static void OnTimeout(CharmShowLikeArg oArg)
		{
		}
	}
}
