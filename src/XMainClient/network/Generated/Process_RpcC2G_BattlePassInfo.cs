/*
 * Hands a non-null info reply to XBattlePassDocument.Doc.OnGetBookInfo and drops a null one. No
 * error code is read here.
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
    /// 通行证界面数据请求 
    /// </summary>
	internal class Process_RpcC2G_BattlePassInfo
	{
		[XID(12309)]
		public static void OnReply(BattlePassInfoArg oArg, BattlePassInfoRes oRes)
		{
			if (oRes != null)
			{
				XBattlePassDocument.Doc.OnGetBookInfo(oRes);
			}
		}
		[XID(12310)]
		public static void OnTimeout(BattlePassInfoArg oArg)
		{
		}
	}
}
