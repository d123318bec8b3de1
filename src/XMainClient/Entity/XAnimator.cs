using System.Collections.Generic;

namespace XMainClient
{
	// An entity's animation: the clip it plays. No clip is loaded from any model, so a clip's
	// length is what the host registers (RegisterClip); an unregistered clip fails to load.
	public class XAnimator
	{
		private static readonly Dictionary<string, float> _clipLengths = new Dictionary<string, float>();

		public string CurrentClip { get; private set; }

		public static void RegisterClip(string clip, float length)
		{
			_clipLengths[clip] = length;
		}

		// The clip's length in seconds, -1 when it can't be loaded.
		public static float GetClipLength(string clip)
		{
			float length;
			if (clip == null || !_clipLengths.TryGetValue(clip, out length))
			{
				return -1f;
			}
			return length;
		}

		public void Play(string clip)
		{
			CurrentClip = clip;
		}
	}
}
