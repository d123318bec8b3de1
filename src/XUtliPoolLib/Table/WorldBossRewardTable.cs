namespace XUtliPoolLib
{
	// Table/WorldBossReward: the world boss's reward for players of a level range [LevelRange[0],
	// LevelRange[1]] and a damage rank range [Rank[0], Rank[1]] (counting from 1); ShowReward, its drops.
	public class WorldBossRewardTable : CVSReader
	{
		public class RowData
		{
			public uint[] LevelRange;
			public uint[] Rank;
			public uint[] ShowReward;
		}

		public RowData[] Table = new RowData[0];
	}
}
