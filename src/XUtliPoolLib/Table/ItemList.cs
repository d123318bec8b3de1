namespace XUtliPoolLib
{
	// Table/ItemList: every item's name, icon and quality.
	public class ItemList : CVSReader
	{
		public class RowData
		{
			public int ItemID;
			public string ItemName;
			public string ItemIcon;
			public int ItemQuality;
		}

		public RowData[] Table = new RowData[0];
	}
}
