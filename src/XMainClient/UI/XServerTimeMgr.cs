using System;
using XUtliPoolLib;

namespace XMainClient
{
	// The server's time. The server stand-in runs on this machine's clock, so its time is the
	// machine's, in seconds since 1970 (UTC).
	public class XServerTimeMgr : XSingleton<XServerTimeMgr>
	{
		public long GetServerTimeNum()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}
	}
}
