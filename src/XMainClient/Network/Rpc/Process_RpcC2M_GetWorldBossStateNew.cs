/*
 * Handles the world boss state reply: a null reply is dropped, a failing error code shows as a
 * system tip, and only a success reaches XWorldBossDocument.OnGetWorldBossState.
 */
using TALNEVEX;
using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient
{
	internal class Process_RpcC2M_GetWorldBossStateNew
	{
		public static void OnReply(GetWorldBossStateArg oArg, GetWorldBossStateRes oRes)
		{
			if (oRes == null)
			{
				return;
			}
			if (oRes.errorcode != ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.errorcode, "fece00");
				return;
			}
			XDocuments.GetSpecificDocument<XWorldBossDocument>(XWorldBossDocument.uuID).OnGetWorldBossState(oArg, oRes);
		}

		public static void OnTimeout(GetWorldBossStateArg oArg)
		{
		}
	}
}
