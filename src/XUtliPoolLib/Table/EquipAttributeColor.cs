namespace XUtliPoolLib
{
	// Table/EquipAttributeColor: the colour ("rrggbb") and colour name of each attribute quality.
	public class EquipAttributeColor : CVSReader
	{
		public class RowData
		{
			public uint QualityID;
			public string Color;
			public string ColorName;
		}

		public RowData[] Table = new RowData[0];

		public RowData GetByQualityID(uint quality)
		{
			for (int i = 0; i < Table.Length; i++)
			{
				if (Table[i].QualityID == quality)
				{
					return Table[i];
				}
			}
			return null;
		}
	}
}
