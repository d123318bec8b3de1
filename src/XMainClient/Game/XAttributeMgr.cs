using System;
using System.Collections.Generic;
using TALNEVEX;
using XUtliPoolLib;

namespace XMainClient
{
	// An entity's data: who it is and its attribute values (by XAttributeDefine).
	public class XAttributes
	{
		private readonly Dictionary<XAttributeDefine, double> _attrs = new Dictionary<XAttributeDefine, double>();

		public ulong RoleID { get; set; }

		public uint SkinID { get; set; }

		// A role's profession.
		public RoleType Profession { get; set; }

		// The profession's base class (the last digit of the profession).
		public uint BasicTypeID
		{
			get
			{
				return (uint)Profession % 10u;
			}
		}

		// A monster's row of the entity statistics table; 0 for a role.
		public uint TypeID { get; set; }

		// The entity's row of the presentation table: the monster's, or the profession's.
		public uint PresentID
		{
			get
			{
				if (TypeID != 0u)
				{
					XEntityStatistics.RowData monster = XSingleton<XEntityMgr>.singleton.EntityStatistics.GetByID(TypeID);
					return monster != null ? monster.PresentID : 0u;
				}
				ProfessionTable.RowData role = XSingleton<XEntityMgr>.singleton.RoleInfo.GetByProfID(BasicTypeID);
				return role != null ? role.PresentID : 0u;
			}
		}

		public double HPPercent
		{
			get
			{
				double max = GetAttr(XAttributeDefine.XAttr_MaxHP_Total);
				return max > 0.0 ? GetAttr(XAttributeDefine.XAttr_CurrentHP_Basic) / max : 0.0;
			}
		}

		public double GetAttr(XAttributeDefine attr)
		{
			double value;
			_attrs.TryGetValue(attr, out value);
			return value;
		}

		// A basic value or a percent set: its total (where the attribute has one) follows, basic * (1 + percent).
		public void SetAttr(XAttributeDefine attr, double value)
		{
			_attrs[attr] = value;
			int id = (int)attr % 1000;
			if ((int)attr < 2000 && Enum.IsDefined(typeof(XAttributeDefine), id + 2000))
			{
				_attrs[(XAttributeDefine)(id + 2000)] = GetAttr((XAttributeDefine)id) * (1.0 + GetAttr((XAttributeDefine)(id + 1000)));
			}
		}
	}

	// The player's own data, as the server sends it at login.
	public class XPlayerAttributes : XAttributes
	{
		public string Name = string.Empty;

		private uint _level;

		public OutLook Outlook = new OutLook();

		// Setting another level tells the documents (XEvent_PlayerLevelChange).
		public uint Level
		{
			get
			{
				return _level;
			}
			set
			{
				if (_level == value)
				{
					return;
				}
				_level = value;
				XPlayerLevelChangedEventArgs args = XEventPool<XPlayerLevelChangedEventArgs>.GetEvent();
				args.level = value;
				args.Firer = XSingleton<XEntityMgr>.singleton.Player;
				XSingleton<XEventMgr>.singleton.FireEvent(args);
			}
		}

		public void ReallyOpenSystem(uint sys)
		{
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)sys);
		}
	}

	// The player's data (its monster pets: Entity/MonsterPet.cs).
	public partial class XAttributeMgr : XSingleton<XAttributeMgr>
	{
		public XPlayerAttributes XPlayerData = new XPlayerAttributes();
	}
}
