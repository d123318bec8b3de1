namespace XUtliPoolLib
{
	// Table/FollowerCombo: the groups of monster pets. A group has a quality (its page: the
	// setting MonsterPageOpenLevel opens each quality's page at a player level), its pets
	// (Table/FollowerMonster ids), and the skill (a Table/SkillList script) that its stars raise.
	// condition: star=kind=value, a kind being a SkillCondition; condcombo 1: all conditions are
	// needed, else any one is enough. requirement: what casting asks for, a line per star.
	public class FollowerCombo : CVSReader
	{
		public class RowData
		{
			public uint id;
			public string name;
			public string quality;
			public string iconname;
			public string atlas;
			public uint[] monster;
			public string skill;
			public uint condcombo;
			public SeqListRef<uint> condition;
			public string[] requirement;
		}

		/// <summary>
		/// Empty rather than null until it is read, so a loop over an unread table runs zero times.
		/// </summary>
		public RowData[] Table = new RowData[0];
	}
}
