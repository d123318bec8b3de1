namespace XUtliPoolLib
{
	// Table/GachaPrizeList: the items each gacha can give (period is the gacha's type), with the
	// quality frame each shows in.
	public class GachaPrizeList : CVSReader
	{
		public class RowData
		{
			public uint period;
			public uint ItemID;
			public uint ItemQuality;
		}

		public RowData[] Table = new RowData[0];
	}
}
