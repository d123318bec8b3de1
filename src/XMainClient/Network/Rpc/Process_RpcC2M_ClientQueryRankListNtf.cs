/*
 * Only the world boss rank types check the reply's error code; the charm, random guild boss and
 * treasure types hand the reply on as it is, and any other rank type is dropped.
 */
using TALNEVEX;
using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient
{
	// A rank list comes back to the document of the system that asked for that rank type.
	internal class Process_RpcC2M_ClientQueryRankListNtf
	{
		public static void OnReply(ClientQueryRankListArg oArg, ClientQueryRankListRes oRes)
		{
			if (oRes == null)
			{
				return;
			}
			// The request's rank type, not the reply, picks the document, so a reply is routed by
			// what was asked.
			switch ((RankeType)oArg.RankType)
			{
				case RankeType.CharmTotalRank:
				case RankeType.CharmCrossTotalRank:
				case RankeType.CharmWeekRank:
					XDocuments.GetSpecificDocument<XFashionAllRankDocument>(XFashionAllRankDocument.uuID).OnGetRankData(oArg, oRes);
					break;
				case RankeType.WorldBossDamageRank1:
				case RankeType.WorldBossDamageRank2:
				case RankeType.WorldBossDamageRank3:
				case RankeType.WorldBossGuildRank:
				case RankeType.WorldBossGuildRoleRank:
					// A refused world boss rank shows the error's tip, and the world boss document
					// gets nothing.
					if (oRes.ErrorCode != ErrorCode.ERR_SUCCESS)
					{
						XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.ErrorCode, "fece00");
						break;
					}
					XDocuments.GetSpecificDocument<XWorldBossDocument>(XWorldBossDocument.uuID).OnGetRankData(oArg, oRes);
					break;
				case RankeType.RandomGuildBossGuildRank1:
				case RankeType.RandomGuildBossGuildRank2:
				case RankeType.RandomGuildBossRoleRank1:
				case RankeType.RandomGuildBossRoleRank2:
					XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID).OnGetRankInfo(oArg, oRes);
					break;
				case RankeType.TreasureTodayRank:
				case RankeType.TreasureTotalRank:
					// The treasure document takes only the reply, not the request.
					XDocuments.GetSpecificDocument<XAnniversaryTreasureDocument>(XAnniversaryTreasureDocument.uuID).RefreshRank(oRes);
					break;
			}
		}

		public static void OnTimeout(ClientQueryRankListArg oArg)
		{
		}
	}
}
