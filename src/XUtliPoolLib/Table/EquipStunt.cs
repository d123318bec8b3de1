namespace XUtliPoolLib
{
	// Table/EquipStunt: each stunt item (stone): the equip slots it works on, the stunt types it can
	// give, the buffs it draws from (StuntPool "buff=level"), the buffs its preview shows, what a use
	// costs (NeedCurrency "item=count", NeedStontCount of the stone itself) and its place in the list.
	public class EquipStunt : CVSReader
	{
		public class RowData
		{
			public uint ItemID;
			public int[] Slots;
			public uint[] StuntType;
			public SeqListRef<uint> StuntPool;
			public SeqListRef<uint> UIShowStunts;
			public SeqRef<uint> NeedCurrency;
			public uint NeedStontCount;
			public uint SortId;
		}

		public RowData[] Table = new RowData[0];

		public RowData GetByItemID(uint id)
		{
			for (int i = 0; i < Table.Length; i++)
			{
				if (Table[i].ItemID == id)
				{
					return Table[i];
				}
			}
			return null;
		}
	}
}
