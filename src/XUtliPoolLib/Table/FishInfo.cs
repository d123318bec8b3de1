namespace XUtliPoolLib
{
	// Table/FishInfo: the fish the pond holds. No file of this build reads more than its key.
	public class FishInfo : CVSReader
	{
		public class RowData
		{
			public uint FishID;
		}

		public RowData[] Table = new RowData[0];
	}
}
