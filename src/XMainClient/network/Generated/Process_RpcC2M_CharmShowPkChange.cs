/*
 * Handles the vote data returned after tapping the PK picture. A failing error is shown as a tip
 * and handling returns. Otherwise the data is applied with no voted role.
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
    /// 投完票点击对战图，服务器给投票数据。 
    /// </summary>
	internal class Process_RpcC2M_CharmShowPkChange
	{
		[XID(12333)]
		public static void OnReply(EmptyData oArg, CharmShowPkRes oRes)
		{
			XWeekFashionShowDocument specificDocument = XDocuments.GetSpecificDocument<XWeekFashionShowDocument>(XWeekFashionShowDocument.uuID);
			if (oRes.error != TALNEVEX.ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.error, "fece00");
				return;
			}
			// There is no target role here, so 0 and false go where the like reply handler passes
			// the voted roleid and true.
			specificDocument.OnGetFashionShowVsInfo(oRes, true, 0uL, false);
		}
		[XID(12334)]
		public static void OnTimeout(EmptyData oArg)
		{
		}
	}
}
