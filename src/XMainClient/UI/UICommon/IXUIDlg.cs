namespace XMainClient.UI.UICommon
{
	// A loaded dialog, as the UI manager ticks it.
	public interface IXUIDlg
	{
		bool IsVisible();

		void OnUpdate();

		void StackRefresh();

		void UnLoad(bool bTransferRef = false);
	}
}
