namespace XUtliPoolLib
{
	// Table/TreasuresTable: the treasure hunt's board as the server deals it. The client loads it
	// with the hunt's other tables and reads none of its columns (the board comes from the server).
	public class TreasuresTable : CVSReader
	{
		public class RowData
		{
		}

		public RowData[] Table = new RowData[0];
	}
}
