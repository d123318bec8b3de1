namespace XUtliPoolLib
{
	// Table/TopDragonNestRankReward: a top rune nest's (Type) first-pass rewards by rank range
	// (Rank "first=last", from 1), each reward "itemID=count|...".
	public class TopDragonNestRankReward : CVSReader
	{
		public class RowData
		{
			public int Type;
			public SeqRef<int> Rank;
			public SeqListRef<uint> Reward;
		}

		public RowData[] Table = new RowData[0];
	}
}
