namespace XUtliPoolLib
{
	// Table/PowerPointCoeff: the power point that one point of an attribute is worth, for a
	// profession (its base class), or for every profession when Profession is 0.
	public class PowerPointCoeff : CVSReader
	{
		public class RowData
		{
			public uint AttrID;
			public uint Profession;
			public double Coefficient;
		}

		public RowData[] Table = new RowData[0];
	}
}
