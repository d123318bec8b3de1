/*
 * Holds the reply and timeout hooks RpcC2G_MechaOperation calls from Process and OnTimeout; both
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
    /// 机兵相关信息操作 
    /// </summary>
	internal class Process_RpcC2G_MechaOperation
	{
		[XID(12304)]
		public static void OnReply(MechaOperationArg oArg, MechaOperationRes oRes)
		{
		}
		[XID(43939)]
		public static void OnTimeout(MechaOperationArg oArg)
		{
		}
	}
}
