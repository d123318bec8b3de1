// Stand-in for the Unity engine (UnityEngine): the base of every engine object.
// Instantiate clones a GameObject tree; Destroy detaches it. Nothing is drawn.
namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		// Only GameObjects are cloned; the copy has no parent, as in Unity.
		public static Object Instantiate(Object original)
		{
			return GameObject.Clone((GameObject)original);
		}

		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.transform.parent = null;
				return;
			}
			Component component = obj as Component;
			if (component != null && !(component is Transform))
			{
				component.gameObject.components.Remove(component);
			}
		}
	}
}
