namespace XUtliPoolLib
{
	// Table/SpriteTable: every sprite (elf): name, quality, icon, model, and per attribute
	// (Range1..Range5) the aptitude's least and most, x100.
	public class SpriteTable : CVSReader
	{
		public class RowData
		{
			public uint SpriteID;
			public string SpriteName;
			public uint SpriteQuality;
			public string SpriteIcon;
			public uint SpriteModelID;
			public uint[] Range1;
			public uint[] Range2;
			public uint[] Range3;
			public uint[] Range4;
			public uint[] Range5;
		}

		public RowData[] Table = new RowData[0];

		public RowData GetBySpriteID(uint id)
		{
			for (int i = 0; i < Table.Length; i++)
			{
				if (Table[i].SpriteID == id)
				{
					return Table[i];
				}
			}
			return null;
		}
	}
}
