namespace XUtliPoolLib
{
	// Table/GuildFishShow: a row per guild level (the first is level 1): the rare fish (SparesShow,
	// item ids) whose catch sets off the fireworks.
	public class GuildFishShow : CVSReader
	{
		public class RowData
		{
			public uint[] SparesShow;
		}

		public RowData[] Table = new RowData[0];
	}
}
