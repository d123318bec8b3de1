using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace XUtliPoolLib
{
	// The one reader behind every table: data/<location>.txt, tab-separated UTF-8, a header line
	// naming the RowData fields, a row a line. It fills the table's public field `Table`
	// (an array of its RowData), mapping each column to the RowData field of the same name.
	public abstract class CVSReader
	{
		public static string DataRoot = Path.Combine(AppContext.BaseDirectory, "data");

		public bool ReadFile(string location)
		{
			string path = Path.Combine(DataRoot, location + ".txt");
			if (!File.Exists(path))
			{
				XSingleton<XDebug>.singleton.AddErrorLog("table not found: ", location);
				return false;
			}
			FieldInfo tableField = GetType().GetField("Table");
			Type rowType = tableField.FieldType.GetElementType();
			string[] lines = File.ReadAllLines(path);
			string[] header = lines.Length > 0 ? lines[0].Split('\t') : new string[0];
			FieldInfo[] columns = new FieldInfo[header.Length];
			for (int i = 0; i < header.Length; i++)
			{
				columns[i] = rowType.GetField(header[i].Trim());
				if (columns[i] == null)
				{
					XSingleton<XDebug>.singleton.AddErrorLog("table ", location, " has no field ", header[i]);
				}
			}
			List<object> rows = new List<object>();
			for (int l = 1; l < lines.Length; l++)
			{
				if (lines[l].Trim().Length == 0)
				{
					continue;
				}
				string[] cells = lines[l].Split('\t');
				object row = Activator.CreateInstance(rowType);
				for (int i = 0; i < columns.Length && i < cells.Length; i++)
				{
					if (columns[i] != null)
					{
						columns[i].SetValue(row, Parse(columns[i].FieldType, cells[i].Trim()));
					}
				}
				rows.Add(row);
			}
			Array table = Array.CreateInstance(rowType, rows.Count);
			for (int i = 0; i < rows.Count; i++)
			{
				table.SetValue(rows[i], i);
			}
			tableField.SetValue(this, table);
			OnLoaded();
			return true;
		}

		// After the rows are read: a table that indexes its rows does it here.
		protected virtual void OnLoaded()
		{
		}

		// A cell: a scalar; an array "a|b|c"; a sequence "a=b"; a list of sequences "a=b|c=d".
		public static object Parse(Type type, string cell)
		{
			if (type.IsArray)
			{
				Type element = type.GetElementType();
				string[] parts = cell.Length == 0 ? new string[0] : cell.Split('|');
				Array array = Array.CreateInstance(element, parts.Length);
				for (int i = 0; i < parts.Length; i++)
				{
					array.SetValue(Parse(element, parts[i]), i);
				}
				return array;
			}
			if (type.IsGenericType)
			{
				Type element = type.GetGenericArguments()[0];
				string[] groups = cell.Length == 0 ? new string[0] : cell.Split('|');
				List<string[]> values = new List<string[]>();
				for (int i = 0; i < groups.Length; i++)
				{
					values.Add(groups[i].Split('='));
				}
				return Activator.CreateInstance(type, new object[] { ParseGrid(element, values) });
			}
			if (type == typeof(string))
			{
				return cell;
			}
			if (cell.Length == 0)
			{
				return Activator.CreateInstance(type);
			}
			if (type == typeof(bool))
			{
				return cell == "1" || cell.Equals("true", StringComparison.OrdinalIgnoreCase);
			}
			if (type.IsEnum)
			{
				return Enum.Parse(type, cell);
			}
			return Convert.ChangeType(cell, type, CultureInfo.InvariantCulture);
		}

		private static Array ParseGrid(Type element, List<string[]> values)
		{
			int width = 0;
			for (int i = 0; i < values.Count; i++)
			{
				width = Math.Max(width, values[i].Length);
			}
			Array grid = Array.CreateInstance(element, values.Count, width);
			for (int i = 0; i < values.Count; i++)
			{
				for (int j = 0; j < values[i].Length; j++)
				{
					grid.SetValue(Parse(element, values[i][j]), i, j);
				}
			}
			return grid;
		}
	}
}
