using XUtliPoolLib;

namespace XMainClient
{
	public abstract class XComponent
	{
		public delegate bool XEventHandler(XEventArgs e);

		public abstract uint ID { get; }

		public XObject Host { get; private set; }

		public virtual void OnAttachToHost(XObject host)
		{
			Host = host;
			EventSubscribe();
		}

		public virtual void OnDetachFromHost()
		{
			XSingleton<XEventMgr>.singleton.RemoveHandlers(this);
			Host = null;
		}

		protected virtual void EventSubscribe()
		{
		}

		protected void RegisterEvent(XEventDefine eventID, XEventHandler handler)
		{
			XSingleton<XEventMgr>.singleton.AddHandler(this, eventID, handler);
		}

		public virtual void PostUpdate(float fDeltaT)
		{
		}
	}
}
