/*
 * Forwards the risk chest refresh reply to XSuperRiskDocument.OnReqRefreshChestBack; the argument
 * is EmptyData, and a timeout takes no action.
 */
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using TALNEVEX;

namespace XMainClient
{
	internal class Process_RpcC2G_RefreshRiskChest
	{
        public static void OnReply(EmptyData oArg, RefreshRiskChestRes oRes)
		{
			XSuperRiskDocument.Doc.OnReqRefreshChestBack(oRes);
		}

        public static void OnTimeout(EmptyData oArg)
		{
		}
	}
}
