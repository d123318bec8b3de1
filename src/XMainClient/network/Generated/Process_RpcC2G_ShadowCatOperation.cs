/*
 * Holds the reply and timeout hooks RpcC2G_ShadowCatOperation calls from Process and OnTimeout;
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
    /// 影子猫相关的操作 
    /// </summary>
	internal class Process_RpcC2G_ShadowCatOperation
	{
		[XID(12272)]
		public static void OnReply(ShadowCatOperationArg oArg, ShadowCatOperationRes oRes)
		{
		}
		[XID(12273)]
		public static void OnTimeout(ShadowCatOperationArg oArg)
		{
		}
	}
}
