namespace XUtliPoolLib
{
	// Table/TitleTable: the titles a role can wear.
	public class TitleTable : CVSReader
	{
		public class RowData
		{
			public uint TitleID;
			public string TitleName;
		}

		public RowData[] Table = new RowData[0];
	}
}
