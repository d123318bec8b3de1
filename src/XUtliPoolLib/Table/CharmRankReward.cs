namespace XUtliPoolLib
{
	// Table/CharmRankReward: the charm rank's reward of a rank range [rank[0], rank[1]] (from 1),
	// "itemID=count|...": isworld the rank of every server's roles, else of the player's server.
	public class CharmRankReward : CVSReader
	{
		public class RowData
		{
			public int[] rank;
			public bool isworld;
			public SeqListRef<uint> reward;
		}

		public RowData[] Table = new RowData[0];
	}
}
