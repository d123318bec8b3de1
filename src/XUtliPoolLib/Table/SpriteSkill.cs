namespace XUtliPoolLib
{
	// Table/SpriteSkill: the sprites' skills; a main skill has a row per evolution level, the others
	// one row at level 0. SkillName and Detail are what its tip says.
	public class SpriteSkill : CVSReader
	{
		public class RowData
		{
			public uint SkillID;
			public bool IsMainSkill;
			public uint EvolutionLevel;
			public string Icon;
			public string Atlas;
			public string SkillName;
			public string Detail;
		}

		public RowData[] Table = new RowData[0];
	}
}
