/*
 * Rank entry for the battle pass list, with its fields copied from RankData.
 */
using UnityEngine;

namespace XMainClient
{
	public class XBattlePassRankInfo : XBaseRankInfo
	{
		public uint level;
		public uint profession;

		public override void ProcessData(TALNEVEX.RankData data)
		{
			name = data.RoleName;
			id = data.RoleId;
			rank = data.Rank;
			profession = data.profession;
			// Without battle pass data, level keeps its prior value.
			if (data.battle_pass != null)
			{
				level = data.battle_pass.level;
			}
		}
	}
}
