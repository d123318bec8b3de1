/*
 * Handles a reward claim reply. Any error_code other than ERR_SUCCESS is shown as a system tip and
 * handling returns. Otherwise XBattlePassDocument.Doc.OnGetBookReward runs, and only the reply's
 * code is read.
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
    /// 领取通行证奖励 
    /// </summary>
	internal class Process_RpcC2G_BattlePassTakeReward
	{
		[XID(12311)]
		public static void OnReply(BattlePassTakeRewardArg oArg, BattlePassTakeRewardRes oRes)
		{
			if (oRes.error_code != TALNEVEX.ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.error_code, "fece00");
				return;
			}
			XBattlePassDocument.Doc.OnGetBookReward();
		}
		[XID(12312)]
		public static void OnTimeout(BattlePassTakeRewardArg oArg)
		{
		}
	}
}
