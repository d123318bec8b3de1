namespace XUtliPoolLib
{
	// Table/EquipAttributeShow: per equip, the attributes a reforge may give it.
	public class EquipAttributeShow : CVSReader
	{
		public class RowData
		{
			public uint EquipID;
			public uint[] ReforgeAttribute;
		}

		public RowData[] Table = new RowData[0];

		public RowData GetByEquipID(uint equipID)
		{
			for (int i = 0; i < Table.Length; i++)
			{
				if (Table[i].EquipID == equipID)
				{
					return Table[i];
				}
			}
			return null;
		}
	}
}
