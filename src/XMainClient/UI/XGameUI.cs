using UILib;
using XUtliPoolLib;

namespace XMainClient
{
	// The client's UI root: what every pool is made with.
	public class XGameUI : XSingleton<XGameUI>
	{
		public IXUITool m_uiTool;
	}
}
