namespace XUtliPoolLib
{
	// Table/FollowerMonster: each monster pet at each star: its name, look and brief, the monster
	// it is in the scene (enemyid: a row of Table/XEntityStatistics and Table/XEntityPresentation),
	// its group (comboid), what reaching this star costs (itemcost: item=count) and the
	// attributes it gives (attr: attribute=kind=value).
	public class FollowerMonster : CVSReader
	{
		public class RowData
		{
			public uint id;
			public uint starlevel;
			public string name;
			public uint quality;
			public uint enemyid;
			public uint comboid;
			public SeqListRef<uint> itemcost;
			public SeqListRef<uint> attr;
			public string brief;
		}

		public RowData[] Table = new RowData[0];
	}
}
