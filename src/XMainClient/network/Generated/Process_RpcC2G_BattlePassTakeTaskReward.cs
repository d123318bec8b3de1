/*
 * Handles a task reward claim reply. A failing error_code becomes a system tip and stops handling.
 * On success the document is told which task was claimed, using task_id from the request sent
 * rather than any field of the reply.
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
    /// 领取任务奖励 
    /// </summary>
	internal class Process_RpcC2G_BattlePassTakeTaskReward
	{
		[XID(12313)]
		public static void OnReply(BattlePassTakeTaskRewardArg oArg, BattlePassTakeTaskRewardRes oRes)
		{
			if (oRes.error_code != TALNEVEX.ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.error_code, "fece00");
				return;
			}
			XBattlePassDocument.Doc.OnGetTaskReward(oArg.task_id);
		}
		[XID(12314)]
		public static void OnTimeout(BattlePassTakeTaskRewardArg oArg)
		{
		}
	}
}
