// Stand-in for the screenshot and share device layer: nothing is rendered, so a capture writes a
// placeholder picture (a few bytes, no image) to the file it names; it counts captures and shares.
using System.IO;
using XUtliPoolLib;

namespace XMainClient
{
	public class XScreenShotMgr : XSingleton<XScreenShotMgr>
	{
		public int Captures;

		public int Shares;

		// One file per running game, as each device has its own.
		public string FilePath
		{
			get
			{
				return Path.Combine(Path.GetTempPath(), "screenshot_" + System.Environment.ProcessId + ".png");
			}
		}

		public void CaptureScreenshot()
		{
			Captures++;
			File.WriteAllBytes(FilePath, Placeholder);
		}

		private static readonly byte[] Placeholder = new byte[] { 0x89, 0x50, 0x4E, 0x47 };

		public void ShareScreen(bool flag = true)
		{
			Shares++;
		}
	}
}
