namespace XUtliPoolLib
{
	// Table/RandomBossRewardTable: the rewards of the rare random bosses; ShowReward, the items shown
	// as their drops.
	public class RandomBossRewardTable : CVSReader
	{
		public class RowData
		{
			public uint[] ShowReward;
		}

		public RowData[] Table = new RowData[0];
	}
}
