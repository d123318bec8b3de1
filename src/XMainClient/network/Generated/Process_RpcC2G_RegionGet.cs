/*
 * Passes only the isfreechange flag from the reply to XFashionAllRankDocument.OnGetRegoinState;
 * the rest of RegionGetRes is not read here.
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
    /// 查询本月是否能换区。 
    /// </summary>
	internal class Process_RpcC2G_RegionGet
	{
		[XID(12327)]
		public static void OnReply(EmptyData oArg, RegionGetRes oRes)
		{
			XDocuments.GetSpecificDocument<XFashionAllRankDocument>(XFashionAllRankDocument.uuID).OnGetRegoinState(oRes.isfreechange);
		}
		[XID(12328)]
		public static void OnTimeout(EmptyData oArg)
		{
		}
	}
}
