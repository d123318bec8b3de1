using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	// The smithy's equips: the base professions whose equips it makes, for its profession menus.
	public class XEquipCreateDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XEquipCreateDocument");

		private List<ProfSkillTable.RowData> _mainProfList;

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public static XEquipCreateDocument Doc
		{
			get
			{
				return XDocuments.GetSpecificDocument<XEquipCreateDocument>(uuID);
			}
		}

		// The base professions (one-digit IDs), in ID order.
		public List<ProfSkillTable.RowData> GetMainProfList()
		{
			if (_mainProfList == null)
			{
				_mainProfList = new List<ProfSkillTable.RowData>();
				for (int profID = 1; profID < 10; profID++)
				{
					ProfSkillTable.RowData row = XSingleton<XProfessionSkillMgr>.singleton.GetByProfID(profID);
					if (row != null)
					{
						_mainProfList.Add(row);
					}
				}
			}
			return _mainProfList;
		}

		// The base profession of the ID; null when there is none.
		public ProfSkillTable.RowData GetMainProfByID(int profID)
		{
			List<ProfSkillTable.RowData> list = GetMainProfList();
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].ProfID == profID)
				{
					return list[i];
				}
			}
			return null;
		}
	}
}
