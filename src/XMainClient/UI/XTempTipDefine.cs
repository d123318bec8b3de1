namespace XMainClient
{
	// The questions whose "don't ask again" box ModalDlg remembers; OD_START is none.
	public enum XTempTipDefine
	{
		OD_START,
		OD_REFORGE_COMFIRM
	}
}
