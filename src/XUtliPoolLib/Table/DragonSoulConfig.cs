namespace XUtliPoolLib
{
	// Table/DragonSoulConfig: each dragon soul: its name and sayings (string keys), the player
	// level it opens at, and the items that activate it (Cost: item=count).
	public class DragonSoulConfig : CVSReader
	{
		public class RowData
		{
			public uint ID;
			public string Name;
			public uint OpenLevel;
			public string[] BubbleContent;
			public SeqListRef<uint> Cost;
		}

		public RowData[] Table = new RowData[0];
	}
}
