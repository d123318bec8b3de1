using XUtliPoolLib;

namespace XMainClient
{
	// A part of an object: a document on the documents' host, or a part of an entity. Each kind
	// is known by its uuID (the class's static uuID, answered by ID).
	public abstract class XComponent
	{
		public delegate bool XEventHandler(XEventArgs e);

		public abstract uint ID { get; }

		public XObject Host { get; private set; }

		// The host, when it is an entity.
		protected XEntity _entity;

		public virtual void OnAttachToHost(XObject host)
		{
			Host = host;
			_entity = host as XEntity;
			EventSubscribe();
		}

		public virtual void OnDetachFromHost()
		{
			XSingleton<XEventMgr>.singleton.RemoveHandlers(this);
			Host = null;
			_entity = null;
		}

		// Once the component is on its host and the host is ready.
		public virtual void Attached()
		{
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
