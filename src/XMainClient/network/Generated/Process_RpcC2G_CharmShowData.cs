/*
 * Passes the decoded CharmShowData reply, as received and without inspecting it, to
 * OnGetFashionShowInfo on the XWeekFashionShowDocument looked up by its uuID.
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
    /// 查询本周魅了一方数据。 
    /// </summary>
	internal class Process_RpcC2G_CharmShowData
	{
		[XID(12317)]
		public static void OnReply(EmptyData oArg, CharmShowData oRes)
		{
			XDocuments.GetSpecificDocument<XWeekFashionShowDocument>(XWeekFashionShowDocument.uuID).OnGetFashionShowInfo(oRes);
		}
		[XID(12318)]
		public static void OnTimeout(EmptyData oArg)
		{
		}
	}
}
