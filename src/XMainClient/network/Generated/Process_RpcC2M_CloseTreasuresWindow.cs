/*
 * Holds the reply and timeout hooks RpcC2M_CloseTreasuresWindow calls with its request and decoded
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
    /// 关闭寻宝界面 
    /// </summary>
	internal class Process_RpcC2M_CloseTreasuresWindow
	{
		[XID(12330)]
		public static void OnReply(CloseTreasuresWindowArg oArg, CloseTreasuresWindowRes oRes)
		{
		}
		[XID(12331)]
		public static void OnTimeout(CloseTreasuresWindowArg oArg)
		{
		}
	}
}
