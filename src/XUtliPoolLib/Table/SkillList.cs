namespace XUtliPoolLib
{
	// Table/SkillList: every skill at each level: its script, name, kind and numbers.
	public class SkillList : CVSReader
	{
		public class RowData
		{
			public string SkillScript;
			public uint SkillLevel;
			public string ScriptName;
			public int SkillType;
			public int Element;
			public float[] CDRatio;
			public string Icon;
			public string Atlas;
			public string CurrentLevelDescription;
			public string NextLevelDescription;
			public SeqListRef<float> TipsRatio;
			public SeqListRef<float> TipsFixed;
			public uint UnlockLevel;
		}

		public RowData[] Table = new RowData[0];
	}
}
