namespace XUtliPoolLib
{
	// Table/ItemList: every item. Names and icons are per profession, [0] being the default; Icon1/Atlas1
	// is the small icon. ItemType is the item's kind (ItemType / ItemTypeEnum); Profession 0 fits any.
	public class ItemList : CVSReader
	{
		public class RowData
		{
			public int ItemID;
			public string[] ItemName;
			public string[] ItemIcon;
			public int ItemQuality;
			public string[] ItemAtlas;
			public string[] ItemIcon1;
			public string[] ItemAtlas1;
			public int ItemType;
			public int Profession;
			public int ReqLevel;
		}

		public RowData[] Table = new RowData[0];
	}
}
