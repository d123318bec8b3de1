namespace XUtliPoolLib
{
	// Table/Inheritgrading: what an equip or artifact passes on to the next one. ItemType is the
	// first tab (1 equips, 2 artifacts: the string InheritTabName names them), InheritType the second
	// (Table/InheritType names it); FitProf the base profession it is for (0: any); NeedLevel the
	// player's levels "min|max" it is shown at. The player gives up CostItemId (worn, with at least
	// NeedRandomAttrCount random attributes) and CostItem "id=count|..." (the first the currency),
	// and gets TargetItemID.
	public class InheritgradingTable : CVSReader
	{
		public class RowData
		{
			public uint ItemType;
			public uint InheritType;
			public uint FitProf;
			public uint[] NeedLevel;
			public uint CostItemId;
			public uint NeedRandomAttrCount;
			public SeqListRef<uint> CostItem;
			public uint TargetItemID;
		}

		public RowData[] Table = new RowData[0];
	}
}
