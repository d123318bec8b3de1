using System.Collections.Generic;

namespace XMainClient
{
	// Something that components attach to: the documents' host, an entity.
	public class XObject
	{
		public ulong ID;

		protected readonly List<XComponent> _components = new List<XComponent>();

		public XComponent AttachComponent(XComponent component)
		{
			_components.Add(component);
			component.OnAttachToHost(this);
			return component;
		}

		public void DetachComponent(XComponent component)
		{
			if (_components.Remove(component))
			{
				component.OnDetachFromHost();
			}
		}
	}
}
