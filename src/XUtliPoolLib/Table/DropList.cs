namespace XUtliPoolLib
{
	// Table/DropList: the items that each drop gives.
	public class DropList : CVSReader
	{
		public class RowData
		{
			public int DropID;
			public int ItemID;
			public int ItemCount;
		}

		public RowData[] Table = new RowData[0];
	}
}
