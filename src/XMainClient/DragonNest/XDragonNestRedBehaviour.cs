/*
 * Holds the red master view's widgets, looked up by their paths under the view's object when Unity
 * calls Awake. The two pools are set up from template children, the tabs' from Tab/Panel/TabTpl
 * and the items' from ItemList/ItemTpl, each given the template's parent and the template itself.
 * The widget fields stay null until Awake has run.
 */
using UILib;
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient
{
	// The red master view's widgets: the stages' tabs, the stage's details and drops, the cost of
	// entering it and its boss.
	internal class XDragonNestRedBehaviour : XMainClient.UI.UICommon.DlgBehaviourBase
	{
		/// <summary>
		/// Both pools are built with the game UI's tool as soon as the behaviour is made, before
		/// Awake sets them up.
		/// </summary>
		public XUIPool m_TabTplPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

		public XUIPool m_ItemTplPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

		public IXUILabel m_Title;

		public IXUIButton m_Close;

		public IXUIButton m_EnterBtn;

		public IXUILabel m_EnterBtn_Text;

		public GameObject m_CostItem;

		public IUIDummy m_BossPostion;

		public IXUILabel m_NestName;

		public IXUILabel m_MyPPT;

		public IXUILabel m_SugPPT;

		public IXUILabel m_SugAttr;

		public IXUILabel m_SugMember;

		public IXUILabel m_Tip;

		private void Awake()
		{
			// The local is reused: the tab template here, then the item template at the end.
			Transform transform = base.transform.Find("Tab/Panel/TabTpl");
			// Find answers null for a missing path, so renaming a template child makes this line
			// throw.
			this.m_TabTplPool.SetupPool(transform.parent.gameObject, transform.gameObject, 6u, false);
			this.m_EnterBtn = base.transform.Find("EnterBtn/EnterBtn").GetComponent<IXUIButton>();
			this.m_EnterBtn_Text = base.transform.Find("EnterBtn/EnterBtn/Text").GetComponent<IXUILabel>();
			this.m_CostItem = base.transform.Find("EnterBtn/EnterBtn/CostItem").gameObject;
			this.m_Title = base.transform.Find("Bg/Title").GetComponent<IXUILabel>();
			this.m_Close = base.transform.Find("Bg/Close").GetComponent<IXUIButton>();
			this.m_BossPostion = base.transform.Find("Bg/Boss").GetComponent<IUIDummy>();
			this.m_NestName = base.transform.Find("NestName").GetComponent<IXUILabel>();
			this.m_MyPPT = base.transform.Find("NestName/MyPPT").GetComponent<IXUILabel>();
			this.m_SugPPT = base.transform.Find("NestName/SugPPT").GetComponent<IXUILabel>();
			this.m_SugAttr = base.transform.Find("NestName/SugAttr/SugAttr").GetComponent<IXUILabel>();
			this.m_SugMember = base.transform.Find("NestName/Member/Num").GetComponent<IXUILabel>();
			this.m_Tip = base.transform.Find("Tip").GetComponent<IXUILabel>();
			transform = base.transform.Find("ItemList/ItemTpl");
			this.m_ItemTplPool.SetupPool(transform.parent.gameObject, transform.gameObject, 8u, false);
		}
	}
}
