using XUtliPoolLib;

namespace XMainClient
{
	// The artifacts: which items are artifacts and the body slot each is worn in (Table/ArtifactList).
	public class ArtifactDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("ArtifactDocument");

		public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

		private static ArtifactListTable _artifactTable = new ArtifactListTable();

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public static void Execute(OnLoadedCallback callback = null)
		{
			AsyncLoader.AddTask("Table/ArtifactList", _artifactTable, false);
			AsyncLoader.Execute(callback);
		}

		// The artifact's row; null when the item is no artifact.
		public static ArtifactListTable.RowData GetArtifactListRowData(uint itemID)
		{
			for (int i = 0; i < _artifactTable.Table.Length; i++)
			{
				if (_artifactTable.Table[i].ArtifactID == itemID)
				{
					return _artifactTable.Table[i];
				}
			}
			return null;
		}
	}
}
