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

		// Entering a stage shows again, once, the systems kept for it.
		public void OnEnterScene()
		{
			EXStage stage = XSingleton<XGame>.singleton.CurrentStage.Stage;
			List<KeyValuePair<XSysDefine, EXStage>> shown = CachedUI.FindAll(ui => ui.Value == stage);
			CachedUI.RemoveAll(ui => ui.Value == stage);
			foreach (KeyValuePair<XSysDefine, EXStage> ui in shown)
			{
				XSingleton<XGameSysMgr>.singleton.OpenSystem(ui.Key, 0UL);
			}
		}
	}
}
