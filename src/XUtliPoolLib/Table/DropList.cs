namespace XUtliPoolLib
{
	// Table/DropList: the items that each drop gives. LevelRange "min|max" is the players' levels
	// that the row is for; empty, every level.
	public class DropList : CVSReader
	{
		public class RowData
		{
			public int DropID;
			public int ItemID;
			public int ItemCount;
			public uint[] LevelRange;
		}

		public RowData[] Table = new RowData[0];
	}
}
