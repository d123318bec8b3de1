namespace XUtliPoolLib
{
	// Table/DragonSoulLevelUp: a dragon soul at one level, for the base professions listed: its
	// attributes (attr=value), its look (presentId, scale, angle), what a level up costs
	// (CostItems: item=count), its success rate (per mille) and the luck a failure adds, and the
	// luck that lifts it straight to UpgradeLevel.
	public class DragonSoulLevelUp : CVSReader
	{
		public class RowData
		{
			public uint ID;
			public uint Level;
			public uint[] Profession;
			public SeqListRef<uint> Attrs;
			public uint presentId;
			public float ModleScale;
			public int[] DisplayAngle;
			public SeqListRef<uint> CostItems;
			public uint SuccessRate;
			public uint AddLuckyValue;
			public uint UpgradeNeedLuckyValue;
			public uint UpgradeLevel;
			public bool IsShowUpgrade;
		}

		public RowData[] Table = new RowData[0];
	}
}
