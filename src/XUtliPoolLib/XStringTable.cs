/*
 * Reads key/value rows with a CVSReader into a dictionary that GetString answers from; until Load
 * runs, any lookup returns its key.
 */
using System.Collections.Generic;

namespace XUtliPoolLib
{
	// The client's strings, from data/Table/StringTable.txt (Key, Value). A missing key reads as itself.
	public class XStringTable : XSingleton<XStringTable>
	{
		public class StringTable : CVSReader
		{
			public class RowData
			{
				public string Key;
				public string Value;
			}

			public RowData[] Table = new RowData[0];
		}

		private readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

		public void Load()
		{
			StringTable table = new StringTable();
			table.ReadFile("Table/StringTable");
			_strings.Clear();
			for (int i = 0; i < table.Table.Length; i++)
			{
				// A later row with the same key wins, and each literal backslash-n becomes a real
				// line break.
				_strings[table.Table[i].Key] = table.Table[i].Value.Replace("\\n", "\n");
			}
		}

		public string GetString(string key)
		{
			string value;
			return _strings.TryGetValue(key, out value) ? value : key;
		}
	}
}
