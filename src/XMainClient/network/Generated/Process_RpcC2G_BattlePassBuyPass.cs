/*
 * Applies a buy-pass reply. A failing error_code is shown as a system tip and ends the call. On
 * success OnGetBuyPass is called with no arguments, so nothing in the reply beyond its code is
 * used.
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
    /// 购买通行证 
    /// </summary>
	internal class Process_RpcC2G_BattlePassBuyPass
	{
		[XID(12307)]
		public static void OnReply(BattlePassBuyPassArg oArg, BattlePassBuyPassRes oRes)
		{
			if (oRes.error_code != TALNEVEX.ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.error_code, "fece00");
				return;
			}
			XBattlePassDocument.Doc.OnGetBuyPass();
		}
		[XID(12308)]
		public static void OnTimeout(BattlePassBuyPassArg oArg)
		{
		}
	}
}
