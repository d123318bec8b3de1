namespace XUtliPoolLib
{
	// Table/DragonSoulSkillList: the dragon soul skills, found by the hash of SkillScript: their
	// view (icon, name, type, element, texts as string keys), cooldown, and how casting one plays
	// (effect, start action, music, PrepareTime seconds of casting bar; Effect and Words when it
	// lands on a role).
	public class DragonSoulSkillList : CVSReader
	{
		public class RowData
		{
			public string SkillScript;
			public string SkillName;
			public uint SkillType;
			public int ElementType;
			public uint SkillCD;
			public string Icon;
			public string Atlas;
			public string SkillDes;
			public string CurEffect;
			public string EffectPath;
			public string StartAction;
			public string Music;
			public uint PrepareTime;
			public string Effect;
			public string Words;
		}

		public RowData[] Table = new RowData[0];
	}
}
