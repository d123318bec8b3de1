namespace XMainClient.UI.UICommon
{
	// What a handler is created under: a dialog, or another handler.
	public interface IDlgHandlerMgr
	{
	}
}
