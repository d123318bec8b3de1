namespace XUtliPoolLib
{
	// Table/MechaBuff: a mecha at each level: the entity it is (PresentID, an XEntityStatistics
	// ID), the buffs the player takes when riding it "buff=level|..." (the first one lasts as long
	// as the ride), the skills it brings "skill name=level|...", the share of health it adds.
	public class MechaBuff : CVSReader
	{
		public class RowData
		{
			public uint MechaID;
			public uint MechaLevel;
			public uint PresentID;
			public SeqListRef<uint> Buffs;
			public SeqListRef<string> OtherSkills;
			public double HPPercent;
		}

		public RowData[] Table = new RowData[0];
	}
}
