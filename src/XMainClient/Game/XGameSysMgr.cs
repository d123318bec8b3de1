using System.Collections.Generic;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient
{
	// The game's systems: which the server has opened for the player, at what level each opens
	// (Table/OpenSystemTable), the system the player last went to, and each system's red point.
	public class XGameSysMgr : XSingleton<XGameSysMgr>
	{
		private readonly HashSet<int> _opened = new HashSet<int>();

		private readonly Dictionary<XSysDefine, bool> _redPoints = new Dictionary<XSysDefine, bool>();

		private OpenSystemTable _table;

		// The system whose UI the player went to last (0: none yet).
		public XSysDefine OpenedSystem;

		// The server opens a system for the player.
		public void OpenSystem(int sys)
		{
			_opened.Add(sys);
		}

		// The server closes it again.
		public void CloseSystem(int sys)
		{
			_opened.Remove(sys);
		}

		public bool IsSystemOpen(int sys)
		{
			return _opened.Contains(sys);
		}

		public bool IsSystemOpened(XSysDefine sys)
		{
			return IsSystemOpen((int)sys);
		}

		// The player goes to a system's UI. No system UI is in this build to open, so where the
		// player went is kept.
		public void OpenSystem(XSysDefine sys, ulong param = 0UL)
		{
			OpenedSystem = sys;
		}

		// The player goes to one of the guild's systems.
		public void OpenGuildSystem(XSysDefine sys)
		{
			OpenSystem(sys, 0UL);
		}

		public OpenSystemTable.RowData GetSystemOpen(XSysDefine sys)
		{
			if (_table == null)
			{
				_table = new OpenSystemTable();
				_table.ReadFile("Table/OpenSystemTable");
			}
			for (int i = 0; i < _table.Table.Length; i++)
			{
				if (_table.Table[i].SystemID == (int)sys)
				{
					return _table.Table[i];
				}
			}
			return null;
		}

		// The level a system opens at; 0 for one the table does not hold.
		public int GetSysOpenLevel(int sys)
		{
			OpenSystemTable.RowData row = GetSystemOpen((XSysDefine)sys);
			return row != null ? row.PlayerLevel : 0;
		}

		public int GetSystemOpenLevel(XSysDefine sys)
		{
			return GetSysOpenLevel((int)sys);
		}

		public bool GetSysRedPointState(XSysDefine sys)
		{
			bool state;
			return _redPoints.TryGetValue(sys, out state) && state;
		}

		public void SetSysRedPointState(XSysDefine sys, bool state)
		{
			_redPoints[sys] = state;
		}

		public void SetSysRedState(XSysDefine sys, bool state)
		{
			SetSysRedPointState(sys, state);
			RecalculateRedPointState(sys, true);
		}

		// A system's red point changed: the main HUD, when it shows, shows it now.
		public void RecalculateRedPointState(XSysDefine sys, bool bImmUpdateUI = true)
		{
			if (bImmUpdateUI && DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.IsVisible())
			{
				DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.RefreshSysRedPoint(sys, GetSysRedPointState(sys));
			}
		}
	}
}
