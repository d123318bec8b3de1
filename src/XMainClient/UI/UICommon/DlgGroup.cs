namespace XMainClient.UI.UICommon
{
	// The group a dialog belongs to (DlgBase.group).
	public enum DlgGroup
	{
		Normal
	}
}
