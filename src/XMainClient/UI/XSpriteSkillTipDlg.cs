using UILib;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient.UI
{
	// The tip of a sprite's skill: its icon, name and what it does, for the skill icon the selector
	// marks; a click on the backdrop closes it.
	internal class XSpriteSkillTipDlg : DlgBase<XSpriteSkillTipDlg, XSpriteSkillTipBehaviour>
	{
		public XItemSelector ItemSelector = new XItemSelector();

		public override string fileName
		{
			get
			{
				return "GameSystem/SpriteSkillTipDlg";
			}
		}

		public override void RegisterEvent()
		{
			base.RegisterEvent();
			uiBehaviour.m_Close.RegisterSpriteClickEventHandler(OnCloseClicked);
		}

		// A main skill has a row per evolution level; the others one at level 0.
		public void ShowSpriteSkill(uint skillID, bool isMainSkill, int evolutionLevel)
		{
			XSpriteSystemDocument doc = XDocuments.GetSpecificDocument<XSpriteSystemDocument>(XSpriteSystemDocument.uuID);
			SpriteSkill.RowData rowData = doc.GetSpriteSkillData((short)skillID, isMainSkill, evolutionLevel);
			if (rowData == null)
			{
				XSingleton<XDebug>.singleton.AddWarningLog("sprite skill not found in SpriteSkill: ", skillID);
				ItemSelector.Hide();
				return;
			}
			SetVisible(true, true);
			uiBehaviour.m_Icon.SetSprite(rowData.Icon, rowData.Atlas, false, false);
			uiBehaviour.m_Name.SetText(rowData.SkillName);
			uiBehaviour.m_Desc.SetText(rowData.Detail);
		}

		protected override void OnHide()
		{
			ItemSelector.Hide();
			base.OnHide();
		}

		private void OnCloseClicked(IXUISprite sp)
		{
			SetVisible(false, true);
		}
	}

	internal class XSpriteSkillTipBehaviour : DlgBehaviourBase
	{
		public IXUISprite m_Close;

		public IXUISprite m_Icon;

		public IXUILabel m_Name;

		public IXUILabel m_Desc;

		private void Awake()
		{
			m_Close = transform.Find("Black").GetComponent<IXUISprite>();
			m_Icon = transform.Find("Bg/SkillTpl/Icon").GetComponent<IXUISprite>();
			m_Name = transform.Find("Bg/Name").GetComponent<IXUILabel>();
			m_Desc = transform.Find("Bg/Desc").GetComponent<IXUILabel>();
		}
	}
}
