using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	// The skill table (Table/SkillList), read on first use: a skill is known by the hash of its
	// script's name (its skill ID) and has a row for each level.
	public class XSkillEffectMgr : XSingleton<XSkillEffectMgr>
	{
		private SkillList _skillTable;

		private readonly Dictionary<uint, List<SkillList.RowData>> _bySkillID = new Dictionary<uint, List<SkillList.RowData>>();

		public uint GetSkillID(string skillName, uint statisticsID = 0u)
		{
			return XSingleton<XCommon>.singleton.XHash(skillName);
		}

		// The skill at that level; null when the table has no such row.
		public SkillList.RowData GetSkillConfig(uint skillID, uint skillLevel)
		{
			List<SkillList.RowData> levels = GetLevels(skillID);
			for (int i = 0; i < levels.Count; i++)
			{
				if (levels[i].SkillLevel == skillLevel)
				{
					return levels[i];
				}
			}
			return null;
		}

		// The skill of that script at that level.
		public SkillList.RowData GetSkillConfig(string skillName, uint skillLevel)
		{
			return GetSkillConfig(GetSkillID(skillName), skillLevel);
		}

		// The highest level the table has for the skill, 0 for an unknown skill.
		public uint GetSkillCanLearnMaxLevel(uint skillID)
		{
			uint max = 0u;
			List<SkillList.RowData> levels = GetLevels(skillID);
			for (int i = 0; i < levels.Count; i++)
			{
				if (levels[i].SkillLevel > max)
				{
					max = levels[i].SkillLevel;
				}
			}
			return max;
		}

		private List<SkillList.RowData> GetLevels(uint skillID)
		{
			if (_skillTable == null)
			{
				_skillTable = new SkillList();
				_skillTable.ReadFile("Table/SkillList");
				for (int i = 0; i < _skillTable.Table.Length; i++)
				{
					uint id = GetSkillID(_skillTable.Table[i].SkillScript);
					List<SkillList.RowData> rows;
					if (!_bySkillID.TryGetValue(id, out rows))
					{
						rows = new List<SkillList.RowData>();
						_bySkillID[id] = rows;
					}
					rows.Add(_skillTable.Table[i]);
				}
			}
			List<SkillList.RowData> levels;
			if (!_bySkillID.TryGetValue(skillID, out levels))
			{
				levels = new List<SkillList.RowData>();
			}
			return levels;
		}
	}
}
