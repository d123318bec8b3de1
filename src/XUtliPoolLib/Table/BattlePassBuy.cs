namespace XUtliPoolLib
{
	// Table/BattlePassBuy: the gold passes on sale and their prices (in the item BattlePassBuyItem).
	public class BattlePassBuy : CVSReader
	{
		public class RowData
		{
			public uint ID;
			public uint Price;
		}

		public RowData[] Table = new RowData[0];

		public RowData GetByID(uint id)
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
