namespace XUtliPoolLib
{
	// Table/DragonNestList: the dragon nests' stages: each is a dungeon (DragonNestID, its
	// expedition id) of a nest type and difficulty, fought wave after wave, with its boss and look.
	public class DragonNestTable : CVSReader
	{
		public class RowData
		{
			public uint DragonNestID;
			public uint DragonNestType;
			public uint DragonNestDifficulty;
			public uint DragonNestWave;
			public uint DragonNestAvatar;
			public string DragonNestIcon;
			public string DragonNestAtlas;
			public string SuggestAttr;
		}

		public RowData[] Table = new RowData[0];
	}
}
