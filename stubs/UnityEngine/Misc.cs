// Stand-in for the Unity engine (UnityEngine): the platform, random numbers, layers,
// textures and cameras, as far as the code calls them.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
		IPhonePlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform
		{
			get
			{
				return RuntimePlatform.LinuxPlayer;
			}
		}
	}

	// Seeded once, so runs repeat.
	public static class Random
	{
		private static readonly System.Random s_random = new System.Random(0);

		public static int Range(int min, int max)
		{
			return max <= min ? min : s_random.Next(min, max);
		}
	}

	public static class LayerMask
	{
		private static readonly Dictionary<string, int> s_layers = new Dictionary<string, int>();

		// No project settings exist: each name asked for gets the next user layer (8, 9, ...).
		public static int NameToLayer(string layerName)
		{
			int layer;
			if (!s_layers.TryGetValue(layerName, out layer))
			{
				layer = 8 + s_layers.Count;
				s_layers[layerName] = layer;
			}
			return layer;
		}
	}

	public class Texture : Object
	{
	}

	// Nothing is decoded: any bytes count as an image.
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}

		public bool LoadImage(byte[] data)
		{
			return data != null && data.Length > 0;
		}
	}

	public class Camera : Behaviour
	{
	}
}

// The code imports this namespace without using anything in it.
namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
	}
}
