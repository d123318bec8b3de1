namespace XUtliPoolLib
{
	// Table/FashionAllArea: the regions a player picks for the charm rank; Name is the string key of
	// its name, Fatherid the big region a region lies in (0: a big region itself).
	public class FashionAllArea : CVSReader
	{
		public class RowData
		{
			public uint ID;
			public string Name;
			public uint Fatherid;
		}

		public RowData[] Table = new RowData[0];
	}
}
