namespace XUtliPoolLib
{
	// Table/GuildConfig: the guild level at which each guild system (SysID, an XSysDefine) opens.
	public class GuildConfigTable : CVSReader
	{
		public class RowData
		{
			public int SysID;
			public uint UnlockLevel;
		}

		public RowData[] Table = new RowData[0];

		public uint GetUnlockLevel(XSysDefine define)
		{
			for (int i = 0; i < Table.Length; i++)
			{
				if (Table[i].SysID == (int)define)
				{
					return Table[i].UnlockLevel;
				}
			}
			return 0U;
		}
	}
}
