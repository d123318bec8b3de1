/*
 * Holds the reply and timeout hooks RpcC2M_GetTreasuresInfo calls from Process and OnTimeout; both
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
    /// 获取寻宝信息 
    /// </summary>
	internal class Process_RpcC2M_GetTreasuresInfo
	{
		[XID(12332)]
		public static void OnReply(GetTreasuresInfoArg oArg, GetTreasuresInfoRes oRes)
		{
		}
		[XID(12333)]
		public static void OnTimeout(GetTreasuresInfoArg oArg)
		{
		}
	}
}
