using System.Collections.Generic;

namespace XUtliPoolLib
{
	// The game's settings, from data/Table/GlobalConfig.txt (Name, Value).
	public class XGlobalConfig : XSingleton<XGlobalConfig>
	{
		public class GlobalTable : CVSReader
		{
			public class RowData
			{
				public string Name;
				public string Value;
			}

			public RowData[] Table = new RowData[0];
		}

		// What separates the items of a list in a setting or a string: "a|b|c".
		public static readonly char[] ListSeparator = new char[] { '|' };

		private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

		public void Load()
		{
			GlobalTable table = new GlobalTable();
			table.ReadFile("Table/GlobalConfig");
			_values.Clear();
			for (int i = 0; i < table.Table.Length; i++)
			{
				_values[table.Table[i].Name] = table.Table[i].Value;
			}
		}

		public string GetValue(string key)
		{
			string value;
			if (_values.TryGetValue(key, out value))
			{
				return value;
			}
			XSingleton<XDebug>.singleton.AddErrorLog("no setting ", key);
			return string.Empty;
		}

		public int GetInt(string key)
		{
			return (int)CVSReader.Parse(typeof(int), GetValue(key));
		}

		public List<int> GetIntList(string key)
		{
			return new List<int>((int[])CVSReader.Parse(typeof(int[]), GetValue(key)));
		}

		public SeqList<int> GetSequenceList(string key, bool cache)
		{
			return (SeqList<int>)CVSReader.Parse(typeof(SeqList<int>), GetValue(key));
		}

		// A list of sequences of three: "a=b=c|d=e=f".
		public SeqList<int> GetSequence3List(string key, bool cache)
		{
			return GetSequenceList(key, cache);
		}

		// A list of sequences of four: "a=b=c=d|...".
		public SeqList<int> GetSequence4List(string key, bool cache)
		{
			return GetSequenceList(key, cache);
		}
	}
}
