using System.Collections.Generic;

namespace XUtliPoolLib
{
	public delegate void OnLoadedCallback();

	// Loads the tables that a document asks for. The files are local, so the load runs at once.
	public class XTableAsyncLoader
	{
		private readonly List<KeyValuePair<string, CVSReader>> _tasks = new List<KeyValuePair<string, CVSReader>>();

		public void AddTask(string location, CVSReader reader, bool highPriority = false)
		{
			_tasks.Add(new KeyValuePair<string, CVSReader>(location, reader));
		}

		public bool Execute(OnLoadedCallback callback = null)
		{
			bool ok = true;
			for (int i = 0; i < _tasks.Count; i++)
			{
				ok &= _tasks[i].Value.ReadFile(_tasks[i].Key);
			}
			_tasks.Clear();
			if (callback != null)
			{
				callback();
			}
			return ok;
		}
	}
}
