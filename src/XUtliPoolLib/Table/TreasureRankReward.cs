namespace XUtliPoolLib
{
	// Table/TreasureRankReward: the reward of a rank range [rank[0], rank[1]] (counting from 1) of a
	// rank list: type 1 the treasure hunt's today rank, 2 its total rank, 3 the week fashion show's.
	public class TreasureRankReward : CVSReader
	{
		public class RowData
		{
			public uint type;
			public uint[] rank;
			public SeqListRef<uint> reward;
		}

		public RowData[] Table = new RowData[0];
	}
}
