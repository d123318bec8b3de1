namespace XUtliPoolLib
{
	// Table/PetInfo: the pets (mounts), by their ID, with the model (presentID) that shows them.
	public class PetInfoTable : CVSReader
	{
		public class RowData
		{
			public uint ID;
			public string name;
			public uint presentID;
		}

		public RowData[] Table = new RowData[0];
	}
}
