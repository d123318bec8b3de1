namespace XUtliPoolLib
{
	// Table/TreasuresItem: a block of the treasure hunt's board: the item it holds (ItemID, ItemCount
	// each time it is opened) and how many times it can be opened in a round (Count).
	public class TreasuresItem : CVSReader
	{
		public class RowData
		{
			public int ID;
			public int ItemID;
			public int ItemCount;
			public int Count;
		}

		public RowData[] Table = new RowData[0];

		public RowData GetByID(int id)
		{
			for (int i = 0; i < Table.Length; i++)
			{
				if (Table[i].ID == id)
				{
					return Table[i];
				}
			}
			return null;
		}
	}
}
