/*
 * Holds the reply and timeout hooks that RpcC2G_AYiXiaRequest calls from Process and OnTimeout,
 * passing the request and any decoded reply; both bodies are empty.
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
    /// 否极泰来通用数据请求 
    /// </summary>
	internal class Process_RpcC2G_AYiXiaRequest
	{
		[XID(12270)]
		public static void OnReply(AYiXiaRequestArg oArg, AYiXiaRequestRes oRes)
		{
		}
		[XID(12271)]
		public static void OnTimeout(AYiXiaRequestArg oArg)
		{
		}
	}
}
