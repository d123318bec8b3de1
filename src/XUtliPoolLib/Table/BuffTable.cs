namespace XUtliPoolLib
{
	// Table/BuffList: every buff at each level: how long it lasts and the states (XBuffType) it
	// puts its bearer in.
	public class BuffTable : CVSReader
	{
		public class RowData
		{
			public int BuffID;
			public int BuffLevel;
			public float BuffDuration;
			public int[] BuffState;
		}

		public RowData[] Table = new RowData[0];
	}
}
