namespace XUtliPoolLib
{
	// Table/EquipStuntType: each stunt type and its buffs from worst to best (Priority "buff=level"):
	// a stunt is only worth giving when it ranks above the equip's stunt of the same type.
	public class EquipStuntType : CVSReader
	{
		public class RowData
		{
			public uint Type;
			public SeqListRef<uint> Priority;
		}

		public RowData[] Table = new RowData[0];

		public RowData GetByType(uint type)
		{
			for (int i = 0; i < Table.Length; i++)
			{
				if (Table[i].Type == type)
				{
					return Table[i];
				}
			}
			return null;
		}
	}
}
