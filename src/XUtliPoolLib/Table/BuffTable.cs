namespace XUtliPoolLib
{
	// Table/BuffList: every buff at each level: how long it lasts, the states (XBuffType) it
	// puts its bearer in, and its name.
	public class BuffTable : CVSReader
	{
		public class RowData
		{
			public int BuffID;
			public int BuffLevel;
			public float BuffDuration;
			public int[] BuffState;
			public string BuffName;
		}

		public RowData[] Table = new RowData[0];
	}
}
