/*
 * Battle pass rank list that sets its rank type and creates XBattlePassRankInfo entries.
 */
using UnityEngine;

namespace XMainClient
{
	public class XBattlePassRankList : XBaseRankList
	{
		public XBattlePassRankList()
		{
			type = XRankType.XBattlepassRank;
		}

		public override XBaseRankInfo CreateNewInfo()
		{
			return new XBattlePassRankInfo();
		}
	}
}
