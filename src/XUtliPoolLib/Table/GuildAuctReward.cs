namespace XUtliPoolLib
{
	// Table/GuildAuctReward: what an activity (ActType, an AuctionActType) gives the guild to
	// auction; RewardShow, the items shown.
	public class GuildAuctReward : CVSReader
	{
		public class RowData
		{
			public int ActType;
			public uint[] RewardShow;
		}

		public RowData[] Table = new RowData[0];
	}
}
