/*
 * Two dialog behaviours wire up their widgets when Unity calls Awake. Each finds fixed child paths
 * under its own transform and stores the UILib interface components it reads from them. Each also
 * sets up XUIPool instances from template children, so that other code can stamp out repeated rows
 * and items. The first dialog also hides its first-pass rank and team-info panels at start and
 * collects the slot objects for its four- and six-member layouts. Every path must exist in the
 * prefab: Find returns null for a missing child, and the access that follows then throws.
 */
using UILib;
using UnityEngine;
using System.Collections.Generic;
using XUtliPoolLib;
namespace XMainClient
{
	/// <summary>
	/// Holds only widget references and pools. Everything is resolved once in Awake, so the fields
	/// are not usable before Awake has run.
	/// </summary>
	internal class XDragonNestTopRuneBehaviour : XMainClient.UI.UICommon.DlgBehaviourBase
	{
		/// <summary>
		/// Pools are built at field initialisation from the XGameUI singleton's m_uiTool, so that
		/// singleton must already exist when this behaviour is instantiated. They stay empty until
		/// SetupPool is called in Awake.
		/// </summary>
		public XUIPool m_TabTplPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
		public XUIPool m_ItemTplPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
		public XUIPool m_itemRankPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
		public XUIPool m_ItemPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
		/// <summary>
		/// Both arrays are sized by FirstPassDocument.MaxAvata and start with null slots. Awake
		/// never fills them.
		/// </summary>
		public IUIDummy[] m_Snapshots = new IUIDummy[FirstPassDocument.MaxAvata];
		public XDummy[] m_dummys = new XDummy[FirstPassDocument.MaxAvata];
		public GameObject weakBtnRedPoint;
		public IXUISprite helpMain;
		public IXUISprite helpP;
		public IXUISprite m_RankBtn;
		public IXUISprite m_FirstPassRankBtn;
		public IXUILabel m_CurDNStrengthLb;
		public IXUILabel m_weakLb;
		public IXUISprite m_DonateBtn;
		public IXUILabel m_DonateCostLb;
		public IXUISprite m_DonateCostIcon;
		public IXUILabel m_Title;
		public IXUILabel m_EnterBtn_Text;
		public IXUIButton m_Close;
		public IUIDummy m_BossPostion;
		public IXUITexture m_BossStandLand;
		public IXUILabel m_NestName;
		public IXUILabel m_MyPPT;
		public IXUILabel m_SugPPT;
		public IXUILabel m_SugAttr;
		public IXUILabel m_SugMember;
		public IXUIButton m_EnterBtn;
		public IXUISprite ProgressBar1;
		public IXUISprite ProgressBarBg;
		public GameObject PassRankObj;
		public IXUIScrollView PanelScrollview;
		public IXUISprite ClosePassRankBtn;
		public GameObject RankEmptyTips;
		public GameObject m_fourPos;
		public GameObject m_sixPos;
		/// <summary>
		/// Filled in Awake in child order, one entry per child of FourPos or SixPos. Their lengths
		/// follow the prefab, not a constant.
		/// </summary>
		public List<GameObject> m_fourList;
		public List<GameObject> m_sixList;
		public IXUISprite FirstPassBtn;
		public GameObject FirstPassObj;
		public IXUISprite CloseFirstPassBtn;
		public IXUILabel firstPassTeamTitleLb;
		public IXUILabel emptyLb;
		public IXUISprite leftSpr;
		public IXUISprite rightSpr;
		private void Awake()
		{
			Transform transform = base.transform.Find("Tab/Panel/TabTpl");
			// The template's parent is passed as the pool container, so pooled copies sit beside
			// the TabTpl template under Tab/Panel.
			this.m_TabTplPool.SetupPool(transform.parent.gameObject, transform.gameObject, 5u, false);
			this.m_EnterBtn = base.transform.Find("EnterBtn/EnterBtn").GetComponent<IXUIButton>();
			this.m_EnterBtn_Text = base.transform.Find("EnterBtn/EnterBtn/Text").GetComponent<IXUILabel>();
			this.m_Title = base.transform.Find("Bg/Title").GetComponent<IXUILabel>();
			this.m_BossPostion = base.transform.Find("Bg/Boss").GetComponent<IUIDummy>();
			this.helpMain = base.transform.Find("Bg/Title/HelpMain").GetComponent<IXUISprite>();
			this.helpP = base.transform.Find("ProgressBar/HelpP").GetComponent<IXUISprite>();
			this.m_NestName = base.transform.Find("NestName").GetComponent<IXUILabel>();
			// The text is cleared only when a label component was found; the Find on this path is
			// not itself guarded.
			if (this.m_NestName != null)
			{
				this.m_NestName.SetText(string.Empty);
			}
			this.m_MyPPT = base.transform.Find("NestName/MyPPT").GetComponent<IXUILabel>();
			this.m_SugPPT = base.transform.Find("NestName/SugPPT").GetComponent<IXUILabel>();
			this.m_SugAttr = base.transform.Find("NestName/SugAttr/SugAttr").GetComponent<IXUILabel>();
			this.m_SugMember = base.transform.Find("NestName/Member/Num").GetComponent<IXUILabel>();
			// The local transform variable is reused for each template lookup, so every SetupPool
			// call must come right after its own Find.
			transform = base.transform.Find("ItemList/ItemTpl");
			this.m_ItemTplPool.SetupPool(transform.parent.gameObject, transform.gameObject, 8u, false);
			this.m_Close = base.transform.Find("Bg/Close").GetComponent<IXUIButton>();
			this.m_DonateBtn = base.transform.Find("Btn").GetComponent<IXUISprite>();
			this.weakBtnRedPoint = base.transform.Find("Btn/RedPoint").gameObject;
			this.m_DonateCostLb = base.transform.Find("Btn/T1").GetComponent<IXUILabel>();
			this.m_DonateCostIcon = base.transform.Find("Btn/Icon").GetComponent<IXUISprite>();
			this.m_RankBtn = base.transform.Find("RankBtn").GetComponent<IXUISprite>();
			// This button is optional. When the child is absent, m_FirstPassRankBtn stays null and
			// callers must check it.
			Transform firstPassRankBtn = base.transform.Find("FirstPassRankBtn");
			if (firstPassRankBtn != null)
			{
				this.m_FirstPassRankBtn = firstPassRankBtn.GetComponent<IXUISprite>();
			}
			this.m_CurDNStrengthLb = base.transform.Find("P/Num").GetComponent<IXUILabel>();
			this.m_weakLb = base.transform.Find("ProgressBar/T").GetComponent<IXUILabel>();
			this.ProgressBar1 = base.transform.Find("ProgressBar/BarBg1").GetComponent<IXUISprite>();
			this.ProgressBarBg = base.transform.Find("ProgressBar/BarBg").GetComponent<IXUISprite>();
			this.PassRankObj = base.transform.Find("FirstPassRank").gameObject;
			this.PanelScrollview = this.PassRankObj.transform.Find("Panel").GetComponent<IXUIScrollView>();
			this.ClosePassRankBtn = this.PassRankObj.transform.Find("Close").GetComponent<IXUISprite>();
			this.RankEmptyTips = this.PassRankObj.transform.Find("Tips").gameObject;
			transform = this.PassRankObj.transform.Find("Panel/FourNameList/Tpl");
			// The rank row template lives under FourNameList, so rank rows are added to that list
			// inside the scroll panel.
			this.m_itemRankPool.SetupPool(transform.parent.gameObject, transform.gameObject, 5u, false);
			// activeInHierarchy is also false when a parent is inactive. In that case the panel's
			// own active flag is left unchanged and may show once the parent is enabled.
			if (this.PassRankObj != null && this.PassRankObj.activeInHierarchy)
			{
				this.PassRankObj.SetActive(false);
			}
			this.FirstPassBtn = base.transform.Find("FirstPassBtn").GetComponent<IXUISprite>();
			Transform firstPassTeamInfo = base.transform.Find("FirstPassTeamInfo");
			this.FirstPassObj = firstPassTeamInfo.gameObject;
			this.CloseFirstPassBtn = firstPassTeamInfo.Find("Btns/BackBtn").GetComponent<IXUISprite>();
			this.firstPassTeamTitleLb = firstPassTeamInfo.Find("Tittles/Tittle2").GetComponent<IXUILabel>();
			this.emptyLb = firstPassTeamInfo.Find("Tips").GetComponent<IXUILabel>();
			this.leftSpr = firstPassTeamInfo.Find("Left").GetComponent<IXUISprite>();
			// The red-point markers on both page arrows start hidden regardless of how the prefab
			// was saved.
			this.leftSpr.transform.Find("RedPoint").gameObject.SetActive(false);
			this.rightSpr = firstPassTeamInfo.Find("Right").GetComponent<IXUISprite>();
			this.rightSpr.transform.Find("RedPoint").gameObject.SetActive(false);
			GameObject itemTpl = firstPassTeamInfo.Find("Item").gameObject;
			// Unlike the other pools, this one uses the FirstPassTeamInfo object itself as
			// container rather than the template's parent.
			this.m_ItemPool.SetupPool(this.FirstPassObj, itemTpl, 2u, false);
			this.m_fourList = new List<GameObject>();
			Transform fourPos = firstPassTeamInfo.Find("FourPos");
			this.m_fourPos = fourPos.gameObject;
			// Index i in m_fourList matches sibling index i under FourPos. For example, with four
			// children the list holds slots 0 to 3 in that order.
			for (int i = 0; i < fourPos.childCount; i++)
			{
				this.m_fourList.Add(fourPos.GetChild(i).gameObject);
			}
			this.m_sixList = new List<GameObject>();
			Transform sixPos = firstPassTeamInfo.Find("SixPos");
			this.m_sixPos = sixPos.gameObject;
			for (int j = 0; j < sixPos.childCount; j++)
			{
				this.m_sixList.Add(sixPos.GetChild(j).gameObject);
			}
			// Hidden last, after all its children have been looked up. Hiding it earlier would not
			// affect these Find calls, since Find also searches inactive children.
			if (this.FirstPassObj != null && this.FirstPassObj.activeInHierarchy)
			{
				this.FirstPassObj.SetActive(false);
			}
		}
	}
}
namespace XMainClient
{
	/// <summary>
	/// Caches widgets and pools for the dragon spirit dialog; like the first class it holds no
	/// logic beyond Awake.
	/// </summary>
	internal class XDragonSpiritBehaviour : XMainClient.UI.UICommon.DlgBehaviourBase
	{
		public XUIPool m_totalAttrPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
		public XUIPool m_singleAttrPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
		public XUIPool m_avatraItemPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
		public XUIPool m_skillItemPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
		public XUIPool m_costItemPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
		public IXUIButton m_closedBtn;
		public IXUIButton m_helpBtn;
		public IXUIButton m_levelUpBtn;
		public IXUIButton m_activeBtn;
		public IXUIButton m_usedBtn;
		public IXUILabel m_sayLab;
		public IXUILabel m_bossNameLab;
		public IXUISprite m_dragSpr;
		public IUIDummy m_snapshot;
		public IXUILabel m_levelLab;
		public IXUIScrollView m_skillScrollView;
		public GameObject m_maxLevelGo;
		public GameObject m_needItemParentGo;
		public GameObject m_activeRedPointGo;
		public GameObject m_levelUpRedPointGo;
		private void Awake()
		{
			// All later lookups are relative to Bg, not to the root, so the paths below omit the
			// Bg prefix.
			Transform transform = base.transform.Find("Bg");
			this.m_closedBtn = transform.Find("Close").GetComponent<IXUIButton>();
			this.m_helpBtn = transform.Find("Help").GetComponent<IXUIButton>();
			this.m_bossNameLab = transform.Find("Right/Name").GetComponent<IXUILabel>();
			this.m_levelLab = transform.Find("Right/Text/Level").GetComponent<IXUILabel>();
			this.m_skillScrollView = transform.Find("Panel").GetComponent<IXUIScrollView>();
			Transform node = transform.Find("CharacterFrame");
			this.m_dragSpr = node.Find("SnapDrag").GetComponent<IXUISprite>();
			this.m_snapshot = node.Find("Snapshot").GetComponent<IUIDummy>();
			this.m_sayLab = node.Find("say").GetComponent<IXUILabel>();
			// node is reused. It is set to Btn2 here and stays there for the button, Need and
			// red-point lookups that follow.
			node = transform.Find("Btn2");
			this.m_levelUpBtn = node.Find("LevelUpBtn").GetComponent<IXUIButton>();
			this.m_activeBtn = node.Find("ActivationBtn").GetComponent<IXUIButton>();
			this.m_usedBtn = node.Find("UsedBtn").GetComponent<IXUIButton>();
			this.m_needItemParentGo = node.Find("Need").gameObject;
			this.m_activeRedPointGo = node.Find("ActivationBtn/RedPoint").gameObject;
			this.m_levelUpRedPointGo = node.Find("LevelUpBtn/RedPoint").gameObject;
			// This Find runs relative to Btn2, so it must come before node is reassigned. The cost
			// pool's container is the Need object that m_needItemParentGo also refers to.
			node = node.Find("Need/ItemTpl");
			this.m_costItemPool.SetupPool(node.parent.gameObject, node.gameObject, 2u, false);
			// From here node is looked up from Bg again, so each pool's template and container
			// come from a separate branch.
			node = transform.Find("Total/AllAttributes/AttTpl");
			this.m_totalAttrPool.SetupPool(node.parent.gameObject, node.gameObject, 3u, false);
			node = transform.Find("Right/AllAttributes/AttTpl");
			this.m_singleAttrPool.SetupPool(node.parent.gameObject, node.gameObject, 3u, false);
			node = transform.Find("AvatarPanel/Tpl");
			this.m_avatraItemPool.SetupPool(node.parent.gameObject, node.gameObject, 3u, false);
			node = transform.Find("Panel/Tpl");
			this.m_skillItemPool.SetupPool(node.parent.gameObject, node.gameObject, 3u, false);
			// The max-level marker is cached as a plain GameObject so it can be toggled without a
			// component.
			this.m_maxLevelGo = transform.Find("Right/Highest").gameObject;
		}
	}
}
