using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	// An entity's buffs: it takes the buffs added to and removed from its entity
	// (XBuffAddEventArgs, XBuffRemoveEventArgs), ends them as their time runs out, and tells of
	// each change (XBuffChangeEventArgs).
	public class XBuffComponent : XComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("Character_Buff");

		private readonly List<XBuff> _buffs = new List<XBuff>();

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		protected override void EventSubscribe()
		{
			RegisterEvent(XEventDefine.XEvent_BuffAdd, OnAddBuff);
			RegisterEvent(XEventDefine.XEvent_BuffRemove, OnRemoveBuff);
		}

		public XBuff GetBuffByID(int buffID)
		{
			for (int i = 0; i < _buffs.Count; i++)
			{
				if (_buffs[i].BuffInfo.BuffID == buffID)
				{
					return _buffs[i];
				}
			}
			return null;
		}

		// Whether any buff on the entity puts it in that state.
		public bool IsBuffStateOn(XBuffType state)
		{
			for (int i = 0; i < _buffs.Count; i++)
			{
				if (_buffs[i].IsStateOn(state))
				{
					return true;
				}
			}
			return false;
		}

		// A buff already on the entity is replaced by the new one.
		private bool OnAddBuff(XEventArgs e)
		{
			XBuffAddEventArgs args = e as XBuffAddEventArgs;
			BuffTable.RowData info = XSingleton<XBuffTemplateManager>.singleton.GetBuffData(args.xBuffDesc.BuffID, args.xBuffDesc.BuffLevel);
			if (info == null)
			{
				XSingleton<XDebug>.singleton.AddErrorLog("no buff ", args.xBuffDesc.BuffID, " at level ", args.xBuffDesc.BuffLevel);
				return false;
			}
			XBuff old = GetBuffByID(info.BuffID);
			if (old != null)
			{
				_buffs.Remove(old);
			}
			XBuff buff = new XBuff(info);
			_buffs.Add(buff);
			FireChange(buff.UIBuff, null);
			return true;
		}

		private bool OnRemoveBuff(XEventArgs e)
		{
			XBuffRemoveEventArgs args = e as XBuffRemoveEventArgs;
			XBuff buff = GetBuffByID(args.xBuffID);
			if (buff == null)
			{
				return false;
			}
			_buffs.Remove(buff);
			FireChange(null, buff.UIBuff);
			return true;
		}

		// A buff ends when its table duration is over; one of no duration lasts until removed.
		public override void PostUpdate(float fDeltaT)
		{
			foreach (XBuff buff in _buffs.ToArray())
			{
				buff.LeftTime -= fDeltaT;
				if (buff.BuffInfo.BuffDuration > 0f && buff.LeftTime <= 0f && _buffs.Remove(buff))
				{
					FireChange(null, buff.UIBuff);
				}
			}
		}

		private void FireChange(UIBuffInfo added, UIBuffInfo removed)
		{
			XBuffChangeEventArgs change = XEventPool<XBuffChangeEventArgs>.GetEvent();
			change.entity = _entity;
			change.addBuff = added;
			change.removeBuff = removed;
			change.Firer = Host;
			XSingleton<XEventMgr>.singleton.FireEvent(change);
		}
	}
}
