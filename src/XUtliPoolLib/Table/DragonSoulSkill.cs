namespace XUtliPoolLib
{
	// Table/DragonSoulSkill: what a dragon soul unlocks at a level, rows in level order.
	// UnLockedSkillOrItem: 1|skill script|1 (a skill of Table/SkillList), 1|skill script|2 (a dragon
	// soul skill of Table/DragonSoulSkillList), or 2|item id|count.
	public class DragonSoulSkill : CVSReader
	{
		public class RowData
		{
			public uint ID;
			public uint Level;
			public string[] UnLockedSkillOrItem;
		}

		public RowData[] Table = new RowData[0];
	}
}
