/*
 * On every reply, whatever its value, casts errorno to ErrorCode and passes it to
 * UiUtility.ShowErrorCode, with no other effect.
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
    /// 希望魅一方的，主动推送服务器。 
    /// </summary>
	internal class Process_RpcC2G_CharmShowSet
	{
		[XID(12325)]
		public static void OnReply(CharmShowOutLook oArg, ErrorInfo oRes)
		{
			XSingleton<UiUtility>.singleton.ShowErrorCode((TALNEVEX.ErrorCode)oRes.errorno);
		}
		[XID(12326)]
		public static void OnTimeout(CharmShowOutLook oArg)
		{
		}
	}
}
