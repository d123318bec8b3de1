// Stand-in for the renderer's particle effect. No effect asset exists and nothing is drawn: an
// effect keeps its path, the parent it plays under and whether it plays.
using System.Reflection;
using UnityEngine;

namespace XMainClient
{
	public class XFx
	{
		public string FxName { get; private set; }

		public bool IsPlaying { get; private set; }

		// The effect's place in the tree, under the parent it plays at.
		private readonly Transform m_TransformCache;

		public XFx(string name)
		{
			FxName = name;
			m_TransformCache = new GameObject(name).transform;
		}

		public Transform Parent
		{
			get
			{
				return m_TransformCache.parent;
			}
			set
			{
				m_TransformCache.parent = value;
			}
		}

		public Vector3 Position
		{
			get
			{
				return m_TransformCache.localPosition;
			}
			set
			{
				m_TransformCache.localPosition = value;
			}
		}

		public void Play(Transform parent, Vector3 offset, Vector3 scale, float speed = 1f, bool follow = false, bool sticky = false)
		{
			Parent = parent;
			Play();
		}

		// On an entity's model, at a bone (none: the model itself), after delay seconds.
		public void Play(XGameObject parent, Vector3 offset, Vector3 scale, float speed, bool follow, bool sticky, string bone, float delay)
		{
			Play(parent != null ? parent.Go.transform : null, offset, scale, speed, follow, sticky);
		}

		public void Play()
		{
			IsPlaying = true;
		}

		public void Stop()
		{
			IsPlaying = false;
		}

		public void SetActive(bool active)
		{
			m_TransformCache.gameObject.SetActive(active);
		}

		// A field of the effect, as a debug tool reads it.
		public object GetPrivateField(string name)
		{
			FieldInfo field = typeof(XFx).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			return field != null ? field.GetValue(this) : null;
		}
	}
}
