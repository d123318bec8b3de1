namespace XMainClient.UI
{
	// The smithy's dialog: it shows its equip inherit view ("InheritFrame"). Its equip level-up view,
	// which the inherit view's profession menu refreshes too when it shows, is not in this build:
	// the dialog makes none.
	public class EquipCreateDlg : TabDlgBase<EquipCreateDlg, TabDlgBehaviour>
	{
		public XEquipInheritHandler m_equipInheritHandler;

		public EquipLevelUpHandler m_equipLevelUpHandler;

		public override string fileName
		{
			get
			{
				return "ItemNew/EquipCreateDlg";
			}
		}

		protected override void Init()
		{
			DlgHandlerBase.EnsureCreate(ref m_equipInheritHandler, uiBehaviour.transform.Find("InheritFrame"), false, this);
		}

		protected override void OnShow()
		{
			m_equipInheritHandler.SetVisible(true);
		}

		protected override void OnHide()
		{
			m_equipInheritHandler.SetVisible(false);
		}

		protected override void OnUnload()
		{
			DlgHandlerBase.EnsureUnload(ref m_equipInheritHandler);
		}

		public override void StackRefresh()
		{
			if (m_equipInheritHandler != null && m_equipInheritHandler.IsVisible())
			{
				m_equipInheritHandler.StackRefresh();
			}
		}
	}

	// The smithy's equip level-up view, as far as the inherit view reaches it: the base profession
	// whose equips it lists, which the inherit view's profession menu sets too.
	public class EquipLevelUpHandler : DlgHandlerBase
	{
		private int m_curProf = -1;

		public void RefreshEquipSuitListUIByProf(int prof, bool refreshUI)
		{
			if (prof != m_curProf)
			{
				m_curProf = prof;
				if (refreshUI)
				{
					RefreshData();
				}
			}
		}
	}
}
