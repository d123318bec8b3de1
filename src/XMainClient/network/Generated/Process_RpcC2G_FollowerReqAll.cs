/*
 * Holds the reply and timeout hooks RpcC2G_FollowerReqAll calls with its request and decoded
 * reply; both bodies are empty.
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
    /// 通用数据请求 
    /// </summary>
	internal class Process_RpcC2G_FollowerReqAll
	{
		[XID(19023)]
		public static void OnReply(FollowerReqArg oArg, FollowerReqRes oRes)
		{
		}
		[XID(33447)]
		public static void OnTimeout(FollowerReqArg oArg)
		{
		}
	}
}
