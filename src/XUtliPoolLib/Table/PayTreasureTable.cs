namespace XUtliPoolLib
{
	// Table/PayTreasure: the recharge items of the treasure hunt's key mall: what they give (itemid:
	// item=count), their price and the price shown, the store's goods id (paramid), the points an
	// extra package gives (CostPoints), and the icon.
	public class PayTreasureTable : CVSReader
	{
		public class RowData
		{
			public SeqRef<uint> itemid;
			public uint price;
			public string showprice;
			public string paramid;
			public uint CostPoints;
			public string icon;
		}

		public RowData[] Table = new RowData[0];
	}
}
