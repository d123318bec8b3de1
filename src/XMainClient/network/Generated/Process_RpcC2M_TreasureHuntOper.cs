/*
 * Holds the reply and timeout hooks RpcC2M_TreasureHuntOper calls from Process and OnTimeout; both
 * method bodies are empty.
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
    /// 寻宝 
    /// </summary>
	internal class Process_RpcC2M_TreasureHuntOper
	{
		[XID(12336)]
		public static void OnReply(TreasureHuntOperArg oArg, TreasureHuntOperRes oRes)
		{
		}
		[XID(12337)]
		public static void OnTimeout(TreasureHuntOperArg oArg)
		{
		}
	}
}
