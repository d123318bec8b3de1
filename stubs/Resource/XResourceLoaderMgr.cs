// Stand-in for the resource loader (the game's asset bundles). No asset exists but plain data files:
// GetData<T> reads data/<location><suffix>, lines "Field<TAB>Value" filling T's public fields, and
// gives null when there is no such file, as a missing asset gives. A prefab made (CreateFromPrefab)
// is a new object holding only the children its layout lists: data/UI/<name>.txt, a child's
// '/'-separated path a line, "<TAB>hidden" after it for one the prefab holds hidden (no file, no
// children).
using System.IO;
using System.Reflection;
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient
{
	public class XResourceLoaderMgr : XSingleton<XResourceLoaderMgr>
	{
		public T GetData<T>(string location, string suffix) where T : class, new()
		{
			string path = Path.Combine(CVSReader.DataRoot, location + suffix);
			if (!File.Exists(path))
			{
				return null;
			}
			T data = new T();
			foreach (string line in File.ReadAllLines(path))
			{
				string[] cells = line.Split('\t');
				if (cells.Length < 2)
				{
					continue;
				}
				FieldInfo field = typeof(T).GetField(cells[0].Trim(), BindingFlags.Instance | BindingFlags.Public);
				if (field != null)
				{
					field.SetValue(data, CVSReader.Parse(field.FieldType, cells[1].Trim()));
				}
			}
			return data;
		}

		public GameObject CreateFromPrefab(string name)
		{
			GameObject go = new GameObject(name);
			string path = Path.Combine(CVSReader.DataRoot, "UI", name + ".txt");
			if (File.Exists(path))
			{
				foreach (string child in File.ReadAllLines(path))
				{
					string[] cols = child.Split('\t');
					go.transform.Find(cols[0]).gameObject.SetActive(cols.Length < 2);
				}
			}
			return go;
		}
	}
}
