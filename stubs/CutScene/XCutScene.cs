// Stand-in for the cut-scene player (XCutScene): it keeps the cut-scene last started; no
// cut-scene file exists, so nothing plays and each lasts no time.
using XUtliPoolLib;

namespace XMainClient
{
	public class XCutScene : XSingleton<XCutScene>
	{
		public string CurrentPath { get; private set; }

		public bool FadeAtBegin { get; private set; }

		public bool FadeAtEnd { get; private set; }

		// The started cut-scene's length in seconds.
		public float Length
		{
			get
			{
				return 0f;
			}
		}

		public void Start(string path, bool bFadeAtBegin, bool bFadeAtEnd)
		{
			CurrentPath = path;
			FadeAtBegin = bFadeAtBegin;
			FadeAtEnd = bFadeAtEnd;
		}
	}
}
