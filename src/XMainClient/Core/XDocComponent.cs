namespace XMainClient
{
	// A document: the client's data and logic of one system, attached to the documents' host.
	public abstract class XDocComponent : XComponent
	{
		public virtual void OnEnterSceneFinally()
		{
		}

		public virtual void OnLeaveScene()
		{
		}

		protected virtual void OnReconnected(XReconnectedEventArgs arg)
		{
		}
	}
}
