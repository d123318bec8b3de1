/*
 * Passes a non-null task reply, together with the request that produced it, to
 * XBattlePassDocument.Doc.OnGetTaskInfo. A null reply is ignored.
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
    /// 任务界面数据请求 
    /// </summary>
	internal class Process_RpcC2G_BattlePassTask
	{
		[XID(12315)]
		public static void OnReply(BattlePassTaskArg oArg, BattlePassTaskRes oRes)
		{
			if (oRes != null)
			{
				XBattlePassDocument.Doc.OnGetTaskInfo(oArg, oRes);
			}
		}
		[XID(12316)]
		public static void OnTimeout(BattlePassTaskArg oArg)
		{
		}
	}
}
