using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	// The buff table (Table/BuffList), read on first use.
	public class XBuffTemplateManager : XSingleton<XBuffTemplateManager>
	{
		private BuffTable _buffTable;

		private readonly Dictionary<long, BuffTable.RowData> _byKey = new Dictionary<long, BuffTable.RowData>();

		// The buff at that level; null when the table has no such row.
		public BuffTable.RowData GetBuffData(int buffID, int buffLevel)
		{
			if (_buffTable == null)
			{
				_buffTable = new BuffTable();
				_buffTable.ReadFile("Table/BuffList");
				for (int i = 0; i < _buffTable.Table.Length; i++)
				{
					_byKey[Key(_buffTable.Table[i].BuffID, _buffTable.Table[i].BuffLevel)] = _buffTable.Table[i];
				}
			}
			BuffTable.RowData row;
			_byKey.TryGetValue(Key(buffID, buffLevel), out row);
			return row;
		}

		private static long Key(int buffID, int buffLevel)
		{
			return ((long)buffID << 32) | (uint)buffLevel;
		}
	}
}
