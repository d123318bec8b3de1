namespace XUtliPoolLib
{
	// Table/GachaConfig: each gacha of the mall. Label is the mall tab it shows on; OpenLevel
	// "min|max" the players' levels it shows to; showtype 2 is a time-limited gacha, shown between
	// begintime and endtime ("year|month|day|hour", server time). GachaCostOne/GachaCostTen are the
	// costs of one draw and of ten, "itemID=count" each, tried in order: the last is paid in any case.
	public class GachaTable : CVSReader
	{
		public class RowData
		{
			public uint GachaType;
			public uint Label;
			public uint[] OpenLevel;
			public uint showtype;
			public uint[] begintime;
			public uint[] endtime;
			public string Banner;
			public string MiniBanner;
			public string TenIcon;
			public SeqListRef<uint> GachaCostOne;
			public SeqListRef<uint> GachaCostTen;
			public string GachaProbabilityName;
			public int BQID;
		}

		public RowData[] Table = new RowData[0];
	}
}
