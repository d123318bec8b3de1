namespace XUtliPoolLib
{
	// Table/EquipList: the equipment among the items: the body slot it is worn in, whether it takes
	// stunts, and AttributesAdd "n=p": with n random attributes, its base attributes gain p percent.
	public class EquipList : CVSReader
	{
		public class RowData
		{
			public int ItemID;
			public int EquipPos;
			public bool IsCanStunt;
			public SeqListRef<uint> AttributesAdd;
		}

		public RowData[] Table = new RowData[0];
	}
}
