using System.Collections.Generic;

namespace XUtliPoolLib
{
	// Table/DNExpedition: every dungeon a team can go to: its name, the level and power it asks
	// for, its team size, the drops it shows and what entering it costs (CostItem "itemID=count").
	public class ExpeditionTable : CVSReader
	{
		public class RowData
		{
			public int DNExpeditionID;
			public string DNExpeditionName;
			public uint RequiredLevel;
			public uint DisplayPPT;
			public uint PlayerNumber;
			public uint[] ViewableDropList;
			public SeqListRef<int> CostItem;
		}

		public RowData[] Table = new RowData[0];

		private readonly Dictionary<int, RowData> _byID = new Dictionary<int, RowData>();

		protected override void OnLoaded()
		{
			_byID.Clear();
			for (int i = 0; i < Table.Length; i++)
			{
				_byID[Table[i].DNExpeditionID] = Table[i];
			}
		}

		public RowData GetByDNExpeditionID(int id)
		{
			RowData row;
			_byID.TryGetValue(id, out row);
			return row;
		}
	}
}
