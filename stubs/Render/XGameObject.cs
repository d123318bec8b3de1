// Stand-in for the renderer's wrapper of a loaded model (an entity's or a 3D avatar's engine object).
// No model asset exists: the object is "loaded" at once, and keeps the place and turn it is given.
using UnityEngine;

namespace XMainClient
{
	public class XGameObject
	{
		public GameObject Go { get; private set; }

		public XGameObject(string name)
		{
			Go = new GameObject(name);
		}

		public bool IsLoaded
		{
			get
			{
				return true;
			}
		}

		public Vector3 LocalEulerAngles
		{
			get
			{
				return Go.transform.localRotation.eulerAngles;
			}
			set
			{
				Go.transform.localRotation = Quaternion.Euler(value.x, value.y, value.z);
			}
		}

		public void SetLocalPRS(Vector3 pos, bool setPos, Quaternion rot, bool setRot, Vector3 scale, bool setScale)
		{
			if (setPos)
			{
				Go.transform.localPosition = pos;
			}
			if (setRot)
			{
				Go.transform.localRotation = rot;
			}
			if (setScale)
			{
				Go.transform.localScale = scale;
			}
		}

		public void Rotate(Vector3 axis, float degree)
		{
			Go.transform.localRotation = Go.transform.localRotation * Quaternion.AngleAxis(degree, axis);
		}
	}
}
