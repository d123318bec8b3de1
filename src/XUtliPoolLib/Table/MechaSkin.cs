namespace XUtliPoolLib
{
	// Table/MechaSkin: a mecha's skins: the one it has at first (IsDefaultSkin), what activates the
	// others (an item "item=count", or a mecha level), the textures it puts on the model, the
	// attributes it adds.
	public class MechaSkin : CVSReader
	{
		public class RowData
		{
			public uint SkinID;
			public uint MechaID;
			public string SkinName;
			public uint IsDefaultSkin;
			public uint NeedLevel;
			public SeqListRef<uint> NeedItem;
			public string[] PicPaths;
			public float ModelScale;
			public SeqListRef<uint> AddAttr;
		}

		public RowData[] Table = new RowData[0];
	}
}
