using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	public enum XEventDefine
	{
		XEvent_Invalid,
		XEvent_AddItem,
		XEvent_RemoveItem,
		XEvent_ItemNumChanged,
		XEvent_ItemChangeFinished,
		XEvent_PlayerLevelChange,
		XEvent_BuffChange,
		XEvent_Move,
		XEvent_OnRevived,
		XEvent_RealDead,
		XEvent_BuffAdd,
		XEvent_BuffRemove,
		XEvent_AttrChange,
		XEvent_CameraMotion
	}

	public class XEventArgs
	{
		public XEventDefine ArgsDefine;

		public XObject Firer;
	}

	// The player's data again, after the connection came back.
	public class XReconnectedEventArgs : XEventArgs
	{
		public RoleAllInfo PlayerInfo = new RoleAllInfo();
	}

	// What the server holds of the player, as it sends it at login and reconnection.
	public class RoleAllInfo
	{
		public RoleBrief Brief = new RoleBrief();
	}

	public class RoleBrief
	{
		public uint level;
	}

	public class XPlayerLevelChangedEventArgs : XEventArgs
	{
		public uint level;

		public XPlayerLevelChangedEventArgs()
		{
			ArgsDefine = XEventDefine.XEvent_PlayerLevelChange;
		}
	}

	// Asks the entity it is fired at (Firer) to take a buff.
	public class XBuffAddEventArgs : XEventArgs
	{
		public BuffDesc xBuffDesc;

		public XBuffAddEventArgs()
		{
			ArgsDefine = XEventDefine.XEvent_BuffAdd;
		}
	}

	// Asks the entity it is fired at (Firer) to lose a buff.
	public class XBuffRemoveEventArgs : XEventArgs
	{
		public int xBuffID;

		public XBuffRemoveEventArgs()
		{
			ArgsDefine = XEventDefine.XEvent_BuffRemove;
		}
	}

	// An entity's buffs changed: the buff added or removed.
	public class XBuffChangeEventArgs : XEventArgs
	{
		public XEntity entity;

		public UIBuffInfo addBuff;

		public UIBuffInfo removeBuff;

		public XBuffChangeEventArgs()
		{
			ArgsDefine = XEventDefine.XEvent_BuffChange;
		}
	}

	// Changes an attribute of the entity it is fired at (Firer) by DeltaValue.
	public class XAttrChangeEventArgs : XEventArgs
	{
		public XAttributeDefine AttrKey;

		public double DeltaValue;

		public XAttrChangeEventArgs()
		{
			ArgsDefine = XEventDefine.XEvent_AttrChange;
		}
	}

	public class XOnRevivedArgs : XEventArgs
	{
		public XEntity entity;

		public XOnRevivedArgs()
		{
			ArgsDefine = XEventDefine.XEvent_OnRevived;
		}
	}

	public class XRealDeadEventArgs : XEventArgs
	{
		public XEntity TheDead;

		public XRealDeadEventArgs()
		{
			ArgsDefine = XEventDefine.XEvent_RealDead;
		}
	}

	// Plays a camera motion on the camera it is fired at (Firer).
	public class XCameraMotionEventArgs : XEventArgs
	{
		public XCameraMotionData Motion;

		public XEntity Target;

		public string Trigger;

		public XCameraMotionEventArgs()
		{
			ArgsDefine = XEventDefine.XEvent_CameraMotion;
		}
	}

	public static class XEventPool<T> where T : XEventArgs, new()
	{
		public static T GetEvent()
		{
			return new T();
		}
	}

	// Hands a fired event to every handler registered for its kind, in the order registered:
	// the documents hear every event; a part of an entity (or of the camera) hears only the
	// events fired at its own host.
	public class XEventMgr : XSingleton<XEventMgr>
	{
		private class Entry
		{
			public XComponent Owner;
			public XEventDefine Event;
			public XComponent.XEventHandler Handler;
		}

		private readonly List<Entry> _entries = new List<Entry>();

		public void AddHandler(XComponent owner, XEventDefine eventID, XComponent.XEventHandler handler)
		{
			_entries.Add(new Entry { Owner = owner, Event = eventID, Handler = handler });
		}

		public void RemoveHandlers(XComponent owner)
		{
			_entries.RemoveAll(e => e.Owner == owner);
		}

		public bool FireEvent(XEventArgs args)
		{
			bool handled = false;
			foreach (Entry entry in _entries.ToArray())
			{
				if (entry.Event != args.ArgsDefine)
				{
					continue;
				}
				XObject host = entry.Owner.Host;
				if (host != null && !(host is XDocuments) && host != args.Firer)
				{
					continue;
				}
				handled |= entry.Handler(args);
			}
			return handled;
		}
	}
}
