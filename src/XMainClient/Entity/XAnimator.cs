using XUtliPoolLib;

namespace XMainClient
{
	// An entity's animation: the clip it plays. A clip is loaded by the resource loader from
	// Animation/<clip> (no art exists: a placeholder that holds only its length).
	public class XAnimator
	{
		public string CurrentClip { get; private set; }

		private class Clip
		{
			public float length;
		}

		// The clip's length in seconds, -1 when it can't be loaded.
		public static float GetClipLength(string clip)
		{
			Clip loaded = clip == null ? null : XSingleton<XResourceLoaderMgr>.singleton.GetData<Clip>("Animation/" + clip, ".txt");
			return loaded == null ? -1f : loaded.length;
		}

		public void Play(string clip)
		{
			CurrentClip = clip;
		}
	}
}
