namespace XUtliPoolLib
{
	// Table/MechaCommon: every machine armor (mecha): the player level that shows it, its quality,
	// its words in the machine armor dialog and its intro tip, the animation it plays when chosen.
	public class MechaCommon : CVSReader
	{
		public class RowData
		{
			public uint MechaID;
			public uint NeedLevel;
			public uint Quality;
			public string Style;
			public string FightingMotto;
			public string FightingAnim;
			public string Legend;
			public string Introduction;
		}

		public RowData[] Table = new RowData[0];
	}
}
