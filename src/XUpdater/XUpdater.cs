using XUtliPoolLib;

namespace XUpdater
{
	// The client's updater, which holds the bridge to the device's platform.
	public class XUpdater : XSingleton<XUpdater>
	{
		public XPlatform XPlatform = new XPlatform();
	}
}
