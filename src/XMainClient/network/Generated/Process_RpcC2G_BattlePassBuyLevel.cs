/*
 * Applies a buy-level reply. Any error_code other than ERR_SUCCESS is shown as a system tip and
 * handling stops there. Otherwise the whole reply goes to XBattlePassDocument.Doc.OnGetBuyLevel.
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
    /// 购买等级 
    /// </summary>
	internal class Process_RpcC2G_BattlePassBuyLevel
	{
		[XID(12305)]
		public static void OnReply(BattlePassBuyLevelArg oArg, BattlePassBuyLevelRes oRes)
		{
			if (oRes.error_code != TALNEVEX.ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.error_code, "fece00");
				return;
			}
			XBattlePassDocument.Doc.OnGetBuyLevel(oRes);
		}
		[XID(12306)]
		public static void OnTimeout(BattlePassBuyLevelArg oArg)
		{
		}
	}
}
