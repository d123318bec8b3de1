namespace XMainClient.UI.UICommon
{
	// What a handler is created under: a dialog, or another handler. It ticks the visible
	// handlers made under it (EnsureCreate with it as their parentMgr) as it is ticked itself.
	public interface IDlgHandlerMgr
	{
		void RegisterHandler(DlgHandlerBase handler);
	}
}
