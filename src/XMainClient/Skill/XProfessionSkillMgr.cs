using XUtliPoolLib;

namespace XMainClient
{
	// The professions (Table/ProfSkill), read on first use: their names and head icons. A base
	// profession's ID is one digit; its promotions add tens (11, 21, ...).
	public class XProfessionSkillMgr : XSingleton<XProfessionSkillMgr>
	{
		private ProfSkillTable _profTable;

		// How many base professions there are.
		public int BasicProfessionCount
		{
			get
			{
				int count = 0;
				ProfSkillTable.RowData[] rows = Table.Table;
				for (int i = 0; i < rows.Length; i++)
				{
					if (rows[i].ProfID > 0 && rows[i].ProfID < 10)
					{
						count++;
					}
				}
				return count;
			}
		}

		private ProfSkillTable Table
		{
			get
			{
				if (_profTable == null)
				{
					_profTable = new ProfSkillTable();
					_profTable.ReadFile("Table/ProfSkill");
				}
				return _profTable;
			}
		}

		public ProfSkillTable.RowData GetByProfID(int profID)
		{
			ProfSkillTable.RowData[] rows = Table.Table;
			for (int i = 0; i < rows.Length; i++)
			{
				if (rows[i].ProfID == profID)
				{
					return rows[i];
				}
			}
			return null;
		}

		public string GetProfName(int profID)
		{
			ProfSkillTable.RowData row = GetByProfID(profID);
			return row != null ? row.ProfName : string.Empty;
		}

		public string GetProfHeadIcon(int profID)
		{
			ProfSkillTable.RowData row = GetByProfID(profID);
			return row != null ? row.ProfHeadIcon : string.Empty;
		}

		public string GetProfHeadIcon2(int profID)
		{
			ProfSkillTable.RowData row = GetByProfID(profID);
			return row != null ? row.ProfHeadIcon2 : string.Empty;
		}
	}
}
