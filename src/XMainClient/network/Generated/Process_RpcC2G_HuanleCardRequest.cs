/*
 * Holds the reply and timeout hooks RpcC2G_HuanleCardRequest calls from Process and OnTimeout;
 * both method bodies are empty.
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
    /// 欢乐卡牌通用请求
    /// </summary>
	internal class Process_RpcC2G_HuanleCardRequest
	{
		[XID(12282)]
		public static void OnReply(HuanleCardRequestArg oArg, HuanleCardRequestRes oRes)
		{
		}
		[XID(12283)]
		public static void OnTimeout(HuanleCardRequestArg oArg)
		{
		}
	}
}
