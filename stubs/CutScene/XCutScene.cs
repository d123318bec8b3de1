// Stand-in for the cut-scene player (XCutScene): it keeps the cut-scene last started. No cut-scene
// file exists, so nothing plays; each is taken to last DefaultLength seconds of game time, as the
// callers time what follows it by its Length.
using XUtliPoolLib;

namespace XMainClient
{
	public class XCutScene : XSingleton<XCutScene>
	{
		public const float DefaultLength = 2f;

		public string CurrentPath { get; private set; }

		// The started cut-scene's length in seconds.
		public float Length
		{
			get
			{
				return DefaultLength;
			}
		}

		public void Start(string path, bool bFadeAtBegin, bool bFadeAtEnd)
		{
			CurrentPath = path;
		}
	}
}
