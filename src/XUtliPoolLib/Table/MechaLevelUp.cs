namespace XUtliPoolLib
{
	// Table/MechaLevelUp: a mecha's steps: each level (MechaLevel, a break through) and each chip
	// level within it (MechaSmallLevel); the items it costs to reach (level 0, chip 0: to activate)
	// and the attributes it then adds, "attribute=value|...".
	public class MechaLevelUp : CVSReader
	{
		public class RowData
		{
			public uint MechaID;
			public uint MechaLevel;
			public uint MechaSmallLevel;
			public SeqListRef<uint> NeedItem;
			public SeqListRef<uint> AddAttr;
		}

		public RowData[] Table = new RowData[0];
	}
}
