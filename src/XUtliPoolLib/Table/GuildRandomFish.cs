namespace XUtliPoolLib
{
	// Table/GuildRandomFish: what the guild's pond gives at random, by guild level. No file of this
	// build reads more than its key.
	public class GuildRandomFish : CVSReader
	{
		public class RowData
		{
			public uint GuildLevel;
		}

		public RowData[] Table = new RowData[0];
	}
}
