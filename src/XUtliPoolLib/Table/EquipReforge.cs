namespace XUtliPoolLib
{
	// Table/EquipReforge: the equips that can be reforged. A row holds for LockNum "least|most"
	// locked attributes: the cost CostInfo "itemID=count|..." (the first is the money) and
	// RandomPowerInterval "least|most", the power point a random attribute can reach.
	public class EquipReforge : CVSReader
	{
		public class RowData
		{
			public int EquipID;
			public uint[] LockNum;
			public SeqListRef<uint> CostInfo;
			public uint[] RandomPowerInterval;
		}

		public RowData[] Table = new RowData[0];
	}
}
