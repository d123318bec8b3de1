// Stand-in for the Unity engine (UnityEngine): the place of a GameObject in the tree.
// No prefab or scene exists, so Find(path) makes the children on that '/'-separated path
// the first time it is asked for them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		private Transform m_parent;

		private readonly List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition { get; set; } = Vector3.zero;

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 localScale { get; set; } = Vector3.one;

		internal Transform()
		{
		}

		public Transform parent
		{
			get
			{
				return this.m_parent;
			}
			// Reparenting keeps only the local placement, so the world position changes. Unity's
			// parent setter keeps the world position instead.
			set
			{
				if (this.m_parent != null)
				{
					this.m_parent.m_children.Remove(this);
				}
				this.m_parent = value;
				if (value != null)
				{
					value.m_children.Add(this);
				}
			}
		}

		public int childCount
		{
			get
			{
				return this.m_children.Count;
			}
		}

		public Transform GetChild(int index)
		{
			return this.m_children[index];
		}

		/// <summary>
		/// A missing name on the path is created as a new child, so this stub never returns null.
		/// Unity returns null when no child has that name.
		/// </summary>
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string name in path.Split('/', System.StringSplitOptions.RemoveEmptyEntries))
			{
				Transform next = null;
				foreach (Transform child in current.m_children)
				{
					if (child.name == name)
					{
						next = child;
						break;
					}
				}
				if (next == null)
				{
					next = new GameObject(name).transform;
					next.parent = current;
				}
				current = next;
			}
			return current;
		}

		public Vector3 localEulerAngles
		{
			get
			{
				return this.localRotation.eulerAngles;
			}
			set
			{
				this.localRotation = Quaternion.Euler(value.x, value.y, value.z);
			}
		}

		public Vector3 position
		{
			get
			{
				return this.m_parent == null ? this.localPosition : this.m_parent.TransformPoint(this.localPosition);
			}
		}

		private Vector3 TransformPoint(Vector3 point)
		{
			Vector3 scaled = new Vector3(point.x * this.localScale.x, point.y * this.localScale.y, point.z * this.localScale.z);
			Vector3 inParent = this.localPosition + this.localRotation * scaled;
			return this.m_parent == null ? inParent : this.m_parent.TransformPoint(inParent);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 inParent = this.m_parent == null ? point : this.m_parent.InverseTransformPoint(point);
			Quaternion r = this.localRotation;
			Vector3 unrotated = new Quaternion(-r.x, -r.y, -r.z, r.w) * (inParent - this.localPosition);
			return new Vector3(unrotated.x / this.localScale.x, unrotated.y / this.localScale.y, unrotated.z / this.localScale.z);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			this.localRotation = this.localRotation * Quaternion.AngleAxis(angle, axis);
		}
	}
}
