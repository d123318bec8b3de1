// Stand-in for the screenshot and share device layer: nothing is rendered, so a capture writes no
// picture; it counts captures and shares, and names the file a capture would be.
using System.IO;
using XUtliPoolLib;

namespace XMainClient
{
	public class XScreenShotMgr : XSingleton<XScreenShotMgr>
	{
		public int Captures;

		public int Shares;

		public string FilePath
		{
			get
			{
				return Path.Combine(Path.GetTempPath(), "screenshot.png");
			}
		}

		public void CaptureScreenshot()
		{
			Captures++;
		}

		// The share SDK's flag of the last share, as the caller gave it.
		public bool LastShareFlag;

		public void ShareScreen(bool flag = true)
		{
			Shares++;
			LastShareFlag = flag;
		}
	}
}
