namespace XUtliPoolLib
{
	// Table/SceneList: every scene: its kind (SceneType), how it runs, its first-clear drops and its name
	// (Comment).
	public class SceneTable : CVSReader
	{
		public class RowData
		{
			public uint id;
			public int type;
			public bool SyncMode;
			public bool CanNavi;
			public int MonsterPetType;
			public int[] FirstDownDrop;
			public string Comment;
		}

		public RowData[] Table = new RowData[0];
	}
}
