/*
 * Only rows are kept here, with no lookup built, so callers scan Table, which stays empty until
 * filled.
 */
namespace XUtliPoolLib
{
	// Table/SuperNewActivityTask: the tasks of the limited-time activities.
	public class SuperNewActivityTask : CVSReader
	{
		public class RowData
		{
			public uint taskid;
			public uint actid;
			public uint type;
			public uint belong;
			public string title;
			public uint cnt;
			public SeqListRef<uint> items;
			public uint jump;
		}

		public RowData[] Table = new RowData[0];
	}
}
