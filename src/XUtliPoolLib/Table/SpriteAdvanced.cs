namespace XUtliPoolLib
{
	// Table/SpriteAdvanced: a sprite's break (advance) levels: what reaching BreakNum costs (items,
	// and sprites given up), the aptitude limit it adds (percent) and the skills it brings (BuffId).
	public class SpriteAdvanced : CVSReader
	{
		public class RowData
		{
			public uint SpriteID;
			public uint BreakNum;
			public uint UplimitAdd;
			public SeqListRef<uint> NeedSpriteNum;
			public SeqListRef<uint> NeedItemNum;
			public uint[] BuffId;
		}

		public RowData[] Table = new RowData[0];
	}
}
