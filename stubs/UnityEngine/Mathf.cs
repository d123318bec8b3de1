// Stand-in for the Unity engine (UnityEngine): the float maths helpers that are called.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180.0);

		public const float Rad2Deg = (float)(180.0 / Math.PI);

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}
	}
}
