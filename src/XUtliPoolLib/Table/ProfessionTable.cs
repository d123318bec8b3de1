using System.Collections.Generic;

namespace XUtliPoolLib
{
	// Table/Profession: each profession's look (PresentID) and whether it deals physical or
	// magic damage (AttackType).
	public class ProfessionTable : CVSReader
	{
		public class RowData
		{
			public uint ProfID;
			public uint PresentID;
			public int AttackType;
		}

		public RowData[] Table = new RowData[0];

		private readonly Dictionary<uint, RowData> _byID = new Dictionary<uint, RowData>();

		protected override void OnLoaded()
		{
			_byID.Clear();
			for (int i = 0; i < Table.Length; i++)
			{
				_byID[Table[i].ProfID] = Table[i];
			}
		}

		public RowData GetByProfID(uint profID)
		{
			RowData row;
			_byID.TryGetValue(profID, out row);
			return row;
		}
	}
}
