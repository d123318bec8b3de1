namespace XUtliPoolLib
{
	// Table/OpenSystemTable: each system's opening level, its name and help text, and what its notice
	// button shows (NoticeText, NoticeIcon: atlas=sprite; NoticeEffect: effect paths).
	public class OpenSystemTable : CVSReader
	{
		public class RowData
		{
			public int SystemID;
			public int PlayerLevel;
			public string SystemName;
			public string SystemHelp;
			public SeqListRef<string> NoticeText;
			public SeqListRef<string> NoticeIcon;
			public string[] NoticeEffect;
		}

		public RowData[] Table = new RowData[0];
	}
}
