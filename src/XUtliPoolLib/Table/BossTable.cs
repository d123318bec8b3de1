using System.Collections.Generic;

namespace XUtliPoolLib
{
	// Table/Boss: a boss event and the monsters it sends (EnemyID, one a world boss tab each), with
	// the picture each monster is shown with (EnemyTexture, by the same index).
	public class BossTable : CVSReader
	{
		public class RowData
		{
			public uint BossID;
			public uint[] EnemyID;
			public string[] EnemyTexture;
		}

		public RowData[] Table = new RowData[0];

		private readonly Dictionary<uint, RowData> _byID = new Dictionary<uint, RowData>();

		protected override void OnLoaded()
		{
			_byID.Clear();
			for (int i = 0; i < Table.Length; i++)
			{
				_byID[Table[i].BossID] = Table[i];
			}
		}

		public RowData GetByBossID(uint bossID)
		{
			RowData row;
			_byID.TryGetValue(bossID, out row);
			return row;
		}
	}
}
