/*
 * Holds the reply and timeout hooks RpcC2M_GetTreasuresRecord calls from Process and OnTimeout;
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
    /// 查看寻宝记录 
    /// </summary>
	internal class Process_RpcC2M_GetTreasuresRecord
	{
		[XID(12334)]
		public static void OnReply(GetTreasuresRecordArg oArg, GetTreasuresRecordRes oRes)
		{
		}
		[XID(12335)]
		public static void OnTimeout(GetTreasuresRecordArg oArg)
		{
		}
	}
}
