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
		XEvent_RealDead
	}

	public class XEventArgs
	{
		public XEventDefine ArgsDefine;

		public XObject Firer;
	}

	public class XReconnectedEventArgs : XEventArgs
	{
	}

	public static class XEventPool<T> where T : XEventArgs, new()
	{
		public static T GetEvent()
		{
			return new T();
		}
	}

	// Hands a fired event to every handler registered for its kind, in the order registered.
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
				if (entry.Event == args.ArgsDefine)
				{
					handled |= entry.Handler(args);
				}
			}
			return handled;
		}
	}
}
