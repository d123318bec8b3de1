namespace XUtliPoolLib
{
	// Table/RandomGuildBossRankReward: the rewards of the guild's random boss; ShowReward, the items
	// shown as its drops.
	public class RandomGuildBossRankReward : CVSReader
	{
		public class RowData
		{
			public uint[] ShowReward;
		}

		public RowData[] Table = new RowData[0];
	}
}
