namespace XUtliPoolLib
{
	// Table/InheritType: the name of each inherit kind (the second tab) of an item type.
	public class InheritType : CVSReader
	{
		public class RowData
		{
			public uint ItemType;
			public uint InheritType;
			public string InheritName;
		}

		public RowData[] Table = new RowData[0];
	}
}
