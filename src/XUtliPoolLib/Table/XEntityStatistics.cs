/*
 * Loads entity rows, then indexes them by ID in OnLoaded so GetByID is a dictionary lookup rather
 * than a scan.
 */
using System.Collections.Generic;

namespace XUtliPoolLib
{
	// Table/XEntityStatistics: every monster, boss and summon: its attack, its look (PresentID), its name.
	public class XEntityStatistics : CVSReader
	{
		public class RowData
		{
			public uint ID;
			public uint PresentID;
			public double AttackBase;
			public string Name;
		}

		public RowData[] Table = new RowData[0];

		private readonly Dictionary<uint, RowData> _byID = new Dictionary<uint, RowData>();

		protected override void OnLoaded()
		{
			_byID.Clear();
			for (int i = 0; i < Table.Length; i++)
			{
				// When an ID repeats, the later row wins.
				_byID[Table[i].ID] = Table[i];
			}
		}

		public RowData GetByID(uint id)
		{
			RowData row;
			// An unknown ID, or a call before OnLoaded, yields null.
			_byID.TryGetValue(id, out row);
			return row;
		}
	}
}
