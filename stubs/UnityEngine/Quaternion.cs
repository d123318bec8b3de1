// Stand-in for the Unity engine (UnityEngine): rotations, with real math (Unity's Z-X-Y
// order of Euler angles, degrees).
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;

		public float y;

		public float z;

		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity
		{
			get
			{
				return new Quaternion(0f, 0f, 0f, 1f);
			}
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion p = q * new Quaternion(v.x, v.y, v.z, 0f) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(p.x, p.y, p.z);
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			float length = (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			if (length < 1e-6f)
			{
				return identity;
			}
			float half = angle * Mathf.Deg2Rad * 0.5f;
			float s = (float)Math.Sin(half) / length;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, new Vector3(0f, 0f, 1f));
		}

		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2f * (this.y * this.z - this.w * this.x);
				float m02 = 2f * (this.x * this.z + this.w * this.y);
				float m22 = 1f - 2f * (this.x * this.x + this.y * this.y);
				float m10 = 2f * (this.x * this.y + this.w * this.z);
				float m11 = 1f - 2f * (this.x * this.x + this.z * this.z);
				float ex = (float)Math.Asin(Math.Clamp(-m12, -1f, 1f));
				float ey = (float)Math.Atan2(m02, m22);
				float ez = (float)Math.Atan2(m10, m11);
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		private static float Degrees(float radians)
		{
			float d = radians * Mathf.Rad2Deg % 360f;
			return d < 0f ? d + 360f : d;
		}
	}
}
