/*
 * Passes the decoded history reply, as received and without inspecting it, to OnGetHistory on the
 * XWeekFashionShowDocument fetched through XDocuments by uuID.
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
    /// 查询本月历史。 
    /// </summary>
	internal class Process_RpcC2G_CharmShowHistory
	{
		[XID(12319)]
		public static void OnReply(EmptyData oArg, CharmShowHistoryRes oRes)
		{
			XDocuments.GetSpecificDocument<XWeekFashionShowDocument>(XWeekFashionShowDocument.uuID).OnGetHistory(oRes);
		}
		[XID(12320)]
		public static void OnTimeout(EmptyData oArg)
		{
		}
	}
}
