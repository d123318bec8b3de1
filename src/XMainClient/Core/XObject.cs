using System.Collections.Generic;

namespace XMainClient
{
	// Something that components attach to: the documents' host, an entity, the camera.
	// One component of each kind (its uuID) at a time.
	public class XObject
	{
		protected ulong _id;

		protected readonly List<XComponent> _components = new List<XComponent>();

		public virtual ulong ID
		{
			get
			{
				return _id;
			}
		}

		// Set once the object is being torn down, and when it is gone.
		public bool Destroying { get; protected set; }

		public bool Deprecated { get; protected set; }

		public virtual bool Initilize(int flag)
		{
			return true;
		}

		public virtual void Uninitilize()
		{
			for (int i = _components.Count - 1; i >= 0; i--)
			{
				_components[i].OnDetachFromHost();
			}
			_components.Clear();
		}

		public virtual void OnCreated()
		{
		}

		public virtual void OnDestroy()
		{
		}

		public virtual void PostUpdate(float fDeltaT)
		{
			foreach (XComponent component in _components.ToArray())
			{
				component.PostUpdate(fDeltaT);
			}
		}

		public XComponent GetXComponent(uint id)
		{
			for (int i = 0; i < _components.Count; i++)
			{
				if (_components[i].ID == id)
				{
					return _components[i];
				}
			}
			return null;
		}

		// Attaches the component, in place of one of the same kind.
		public XComponent AttachComponent(XComponent component)
		{
			DetachComponent(component.ID);
			_components.Add(component);
			component.OnAttachToHost(this);
			return component;
		}

		public void DetachComponent(uint id)
		{
			XComponent component = GetXComponent(id);
			if (component != null)
			{
				_components.Remove(component);
				component.OnDetachFromHost();
			}
		}
	}
}
