namespace XUtliPoolLib
{
	// Table/FollowerMaster: the master's rewards, a row per level: the stars of all pets that it
	// needs and the drops (Table/DropList) it gives.
	public class FollowerMaster : CVSReader
	{
		public class RowData
		{
			public uint level;
			public uint needstar;
			public uint[] giveitem;
		}

		public RowData[] Table = new RowData[0];
	}
}
