using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	// The systems whose UI is to open again when the player is back in a stage (e.g. a boss's view
	// once back in the hall), kept in the order asked.
	public class XUICacheMgr : XSingleton<XUICacheMgr>
	{
		public readonly List<KeyValuePair<XSysDefine, EXStage>> CachedUI = new List<KeyValuePair<XSysDefine, EXStage>>();

		public void CacheUI(XSysDefine sys, EXStage stage)
		{
			CachedUI.Add(new KeyValuePair<XSysDefine, EXStage>(sys, stage));
		}
	}
}
