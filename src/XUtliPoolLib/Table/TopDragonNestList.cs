namespace XUtliPoolLib
{
	// Table/TopDragonNestList: the top rune nests, by Type (1, 2, ...): the dungeon, its boss and
	// icon, the attribute it suggests, what opens it (OpenLimit "1=level": a player level;
	// "2=type": that nest passed first) and the donation counts of its steps (Donate "a|b|c", the
	// last the most a nest takes).
	public class TopDragonNestList : CVSReader
	{
		public class RowData
		{
			public int Type;
			public uint DragonNestID;
			public uint DragonNestAvatar;
			public string Icon;
			public string BossAtlas;
			public string SuggestAttr;
			public SeqRef<uint> OpenLimit;
			public SeqListRef<int> Donate;
		}

		public RowData[] Table = new RowData[0];
	}
}
