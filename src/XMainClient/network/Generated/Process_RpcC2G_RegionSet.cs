/*
 * Shows the reply's error code first, whether it succeeded or failed. Only when it equals
 * ERR_SUCCESS does it then make the fashion ranking dialog visible.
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
    /// 查询是否能重名以及设置换区
    /// </summary>
	internal class Process_RpcC2G_RegionSet
	{
		[XID(12329)]
		public static void OnReply(RegionArg oArg, RegionRes oRes)
		{
			XSingleton<UiUtility>.singleton.ShowErrorCode(oRes.error);
			if (oRes.error == TALNEVEX.ErrorCode.ERR_SUCCESS)
			{
				// Both arguments are true; the dialog is opened only after the region change has
				// been accepted.
				DlgBase<FashionAllRankView, FashionAllRankBehaviour>.singleton.SetVisible(true, true);
			}
		}
		[XID(12330)]
		public static void OnTimeout(RegionArg oArg)
		{
		}
	}
}
