namespace XUtliPoolLib
{
	// Table/BattlePassTask: the battle pass tasks. TaskType is BattlePassTaskEnum (1 daily, 2 weekly,
	// 3 season); Week, the season week a season task belongs to; Condition "what=count" (the count is
	// the progress's target); Exp, the pass exp it gives beside its Reward; SysID, the system that
	// the task leads to (0, none).
	public class BattlePassTaskTable : CVSReader
	{
		public class RowData
		{
			public uint TaskID;
			public uint TaskType;
			public uint Week;
			public uint SortID;
			public string Title;
			public string Condition;
			public SeqListRef<uint> Reward;
			public uint Exp;
			public uint SysID;
		}

		public RowData[] Table = new RowData[0];

		public RowData GetByTaskID(uint id)
		{
			for (int i = 0; i < Table.Length; i++)
			{
				if (Table[i].TaskID == id)
				{
					return Table[i];
				}
			}
			return null;
		}
	}
}
