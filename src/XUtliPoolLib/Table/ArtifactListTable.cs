namespace XUtliPoolLib
{
	// Table/ArtifactList: the artifacts among the items, and the body slot each is worn in.
	public class ArtifactListTable : CVSReader
	{
		public class RowData
		{
			public uint ArtifactID;
			public uint ArtifactPos;
		}

		public RowData[] Table = new RowData[0];
	}
}
