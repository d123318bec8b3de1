using TALNEVEX;
using XUtliPoolLib;

namespace XMainClient
{
	internal class Process_RpcC2M_QueryWorldBossRank
	{
		public static void OnReply(ClientQueryRankListArg oArg, ClientQueryRankListRes oRes)
		{
			if (oRes == null)
			{
				return;
			}
			if (oRes.ErrorCode != ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.ErrorCode, "fece00");
				return;
			}
			XDocuments.GetSpecificDocument<XWorldBossDocument>(XWorldBossDocument.uuID).OnGetRankData(oArg, oRes);
		}

		public static void OnTimeout(ClientQueryRankListArg oArg)
		{
		}
	}
}
