// Stand-in for the Unity engine (UnityEngine): a node of the scene tree. It keeps its name,
// active state and components; GetComponent creates a missing component on first ask,
// since no prefab exists to have put it there.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		private bool m_active = true;

		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.gameObject = this;
			this.components.Add(t);
		}

		public Transform transform
		{
			get
			{
				return (Transform)this.components[0];
			}
		}

		public GameObject gameObject
		{
			get
			{
				return this;
			}
		}

		public bool activeSelf
		{
			get
			{
				return this.m_active;
			}
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = this.transform.parent;
				return this.m_active && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			this.m_active = value;
		}

		public T GetComponent<T>()
		{
			return (T)(object)this.FindOrAdd(typeof(T));
		}

		public Component GetComponent(string type)
		{
			Type t = ComponentType(type);
			return t == null ? null : this.FindOrAdd(t);
		}

		// Answers the component of that type; a missing one is made and attached. An interface
		// IXUIFoo is answered by the class XUIFoo (else any component class implementing it).
		private Component FindOrAdd(Type type)
		{
			foreach (Component c in this.components)
			{
				if (type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			Type concrete = type;
			if (type.IsInterface)
			{
				concrete = ComponentType(type.Name.Substring(1));
				if (concrete == null || !type.IsAssignableFrom(concrete))
				{
					concrete = null;
					foreach (Type t in typeof(Component).Assembly.GetTypes())
					{
						if (!t.IsAbstract && typeof(Component).IsAssignableFrom(t) && type.IsAssignableFrom(t))
						{
							concrete = t;
							break;
						}
					}
				}
			}
			if (concrete == null || concrete.IsAbstract || !typeof(Component).IsAssignableFrom(concrete))
			{
				return null;
			}
			return this.Add(concrete);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)this.Add(typeof(T));
		}

		private Component Add(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions, null, null, null);
			c.gameObject = this;
			this.components.Add(c);
			CallAwake(c);
			return c;
		}

		private static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

		private static Type ComponentType(string name)
		{
			lock (s_types)
			{
				if (s_types.Count == 0)
				{
					foreach (Type t in typeof(Component).Assembly.GetTypes())
					{
						if (typeof(Component).IsAssignableFrom(t) && !s_types.ContainsKey(t.Name))
						{
							s_types[t.Name] = t;
						}
					}
				}
				Type found;
				s_types.TryGetValue(name, out found);
				return found;
			}
		}

		// Unity calls the most derived Awake, public or private, once the component exists.
		internal static void CallAwake(Component c)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				MethodInfo awake = t.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (awake != null)
				{
					awake.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}

		// Copies a tree: names, active states, local placement and components (fields copied
		// shallowly, pointing at the copy); then each copied component gets its Awake.
		internal static GameObject Clone(GameObject original)
		{
			List<Component> copied = new List<Component>();
			GameObject copy = CloneTree(original, null, copied);
			copy.name = original.name + "(Clone)";
			foreach (Component c in copied)
			{
				CallAwake(c);
			}
			return copy;
		}

		private static GameObject CloneTree(GameObject original, Transform parent, List<Component> copied)
		{
			GameObject copy = new GameObject(original.name);
			copy.m_active = original.m_active;
			Transform from = original.transform;
			Transform to = copy.transform;
			to.parent = parent;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			for (int i = 1; i < original.components.Count; i++)
			{
				Component c = original.components[i].Copy();
				c.gameObject = copy;
				copy.components.Add(c);
				copied.Add(c);
			}
			for (int i = 0; i < from.childCount; i++)
			{
				CloneTree(from.GetChild(i).gameObject, to, copied);
			}
			return copy;
		}
	}
}
