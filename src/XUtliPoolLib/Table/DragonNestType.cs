namespace XUtliPoolLib
{
	// Table/DragonNestType: the dragon nest types and the group each belongs to (group 3: the red
	// dragon's nest, which the red master view shows).
	public class DragonNestType : CVSReader
	{
		public class RowData
		{
			public uint DragonNestType;
			public uint DragonNestGroup;
		}

		public RowData[] Table = new RowData[0];
	}
}
