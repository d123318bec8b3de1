namespace XUtliPoolLib
{
	// Table/FollowerTalk: what a monster pet says, a row per kind of talk (id: a MonsterTalkType),
	// one of its words picked by the server's index.
	public class FollowerTalk : CVSReader
	{
		public class RowData
		{
			public uint id;
			public string[] words;
		}

		public RowData[] Table = new RowData[0];

		public RowData GetByid(uint id)
		{
			for (int i = 0; i < Table.Length; i++)
			{
				if (Table[i].id == id)
				{
					return Table[i];
				}
			}
			return null;
		}
	}
}
