/*
 * Reads the scene table on the first lookup and indexes its rows by scene ID. Every query goes
 * through GetSceneData, so whichever method runs first triggers the read.
 */
using System.Collections.Generic;
using TALNEVEX;
using XUtliPoolLib;

namespace XMainClient
{
	// The scene table (Table/SceneList), read on first use.
	public class XSceneMgr : XSingleton<XSceneMgr>
	{
		private SceneTable _sceneTable;

		private readonly Dictionary<uint, SceneTable.RowData> _byID = new Dictionary<uint, SceneTable.RowData>();

		public SceneTable.RowData GetSceneData(uint sceneID)
		{
			if (_sceneTable == null)
			{
				_sceneTable = new SceneTable();
				_sceneTable.ReadFile("Table/SceneList");
				for (int i = 0; i < _sceneTable.Table.Length; i++)
				{
					// A repeated ID keeps the later row, while GetSceneIDByType scans in table
					// order.
					_byID[_sceneTable.Table[i].id] = _sceneTable.Table[i];
				}
			}
			SceneTable.RowData row;
			_byID.TryGetValue(sceneID, out row);
			return row;
		}

		// The first scene of that kind, 0 when there is none.
		public uint GetSceneIDByType(SceneType type)
		{
			// Called only so the table is loaded before the scan below.
			GetSceneData(0u);
			for (int i = 0; i < _sceneTable.Table.Length; i++)
			{
				if (_sceneTable.Table[i].type == (int)type)
				{
					return _sceneTable.Table[i].id;
				}
			}
			return 0u;
		}

		public SceneType GetSceneType(uint sceneID)
		{
			SceneTable.RowData row = GetSceneData(sceneID);
			// Unknown IDs yield 0, which is no named SceneType.
			return row != null ? (SceneType)row.type : (SceneType)0;
		}

		// Whether entities can path-find in the scene.
		public bool SceneCanNavi(uint sceneID)
		{
			SceneTable.RowData row = GetSceneData(sceneID);
			return row != null && row.CanNavi;
		}
	}
}
