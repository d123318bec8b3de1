/*
 * Drives the equipment inheritance panel: a two-level tab tree built from the document's
 * EquipInheritDataList, and an item list fed from the selected suit. FillContent reads the
 * document's current profession, clears the selection and rebuilds the tree through FillItemType,
 * which picks the first suit it meets and routes it through RegisterToggleClick. That method
 * decodes the checkbox ID into tab and suit indexes and moves the selected labels, and
 * OnClickItemType2nd loads the suit's level-filtered tuples into m_itemData for the wrap content
 * to draw. Init must run before any fill, since it finds all widgets and sets up the pools.
 */
using System.Collections.Generic;
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using XMainClient.UI.UICommon;

namespace XMainClient
{
    public class XEquipInheritHandler : DlgHandlerBase
    {
	    private XEquipInheritDoc m_doc;
	    
	    //ui
	    private XUIPool m_itemType1stPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        private XUIPool m_itemType2ndPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
	    private EquipInheritSuit m_curItemData;
	    private UILib.IXUISprite m_helpSpr;
        private UILib.IXUISprite m_profSelectSpr;
	    private UILib.IXUITable m_itemTypeTable;
	    private UILib.IXUIScrollView m_itemListScrollView;
	    private UILib.IXUIWrapContent m_itemListWrapContent;
	    private UILib.IXUICheckBox m_curItemType2nd;
	    private UILib.IXUICheckBox m_levelCheck;
        private UILib.IXUILabel m_curProfLab;
        /// <summary>
        /// Profession whose suits are shown; copied from the document on each FillContent.
        /// </summary>
        private uint m_curProf;    
        private List<EquipInheritSuit> m_curSuitList;
        public EquipInheritSetProfHandler m_equipSetProfHandler;

        /// <summary>
        /// Tuples of the selected suit; this is the suit's reused Get buffer, and it stays null
        /// until a suit is selected, which keeps RefreshItemList idle.
        /// </summary>
        private List<EquipInheritTuple> m_itemData;

	    protected override string FileName
	    {
		    get
		    {
			    return "GameSystem/Inheritgrading";
			}
	    }
	    protected override void Init()
	    {
		    base.Init();

		    m_doc = XEquipInheritDoc.Doc;
		    m_doc.Handler = this;

		    m_profSelectSpr = PanelObject.transform.Find("Prof/Bg").GetComponent<UILib.IXUISprite>();
            m_helpSpr = PanelObject.transform.Find("TitleTip/L_ring_03").GetComponent<UILib.IXUISprite>();
		    m_levelCheck = PanelObject.transform.Find("BtnHighPress").GetComponent<UILib.IXUICheckBox>();
		    // The level checkbox is hidden here, though its click handler is still registered and
		    // rebuilds the content.
		    m_levelCheck.SetVisible(false);
            Transform tf = PanelObject.transform.Find("EquipSetProfFrame");
            m_curProfLab = tf.transform.parent.Find("Prof/V").GetComponent<UILib.IXUILabel>();

            // Creates the profession selector sub-handler on the EquipSetProfFrame object;
            // OnClickProfMenuSelect only shows it.
            DlgHandlerBase.EnsureCreate(ref m_equipSetProfHandler, tf.gameObject);

            InitItemType();
		    InitItemList();
	    }

	    public override void RegisterEvent()
	    {
		    base.RegisterEvent();

            m_profSelectSpr.RegisterSpriteClickEventHandler(OnClickProfMenuSelect);
            m_helpSpr.RegisterSpriteClickEventHandler(OnClickHelp);
            
		    m_levelCheck.RegisterOnCheckEventHandler(OnLevelCheckClicked);
	    }

	    protected override void OnShow()
	    {
		    base.OnShow();
		    
		    FillContent();
	    }

        protected override void OnHide()
        {
            base.OnHide();

            m_itemType1stPool.ReturnAll(false);
            m_itemType2ndPool.ReturnAll(true);
        }

        public override void OnUnload()
	    {
            base.OnUnload();
	    }

	    public override void RefreshData()
	    {
		    base.RefreshData();
	    }

	    public override void StackRefresh()
	    {
            FillContent();
            base.StackRefresh();
	    }

	    private void InitItemType()
	    {
		    Transform tf = PanelObject.transform.Find("TypeList");
		    tf = tf.Find("Table");
		    m_itemTypeTable = tf.GetComponent("XUITable") as UILib.IXUITable;
            
            tf = PanelObject.transform.Find("TypeList/Table/LevelOneTpl");
            m_itemType1stPool.SetupPool(tf.parent.gameObject, tf.gameObject, 6);
            tf = PanelObject.transform.Find("TypeList/Table/LevelTwoTpl");
            m_itemType2ndPool.SetupPool(tf.parent.gameObject, tf.gameObject, 16);
	    }

	    private void InitItemList()
	    {
		    Transform tf = PanelObject.transform.Find("ItemList");
		    m_itemListScrollView = tf.GetComponent("XUIScrollView") as UILib.IXUIScrollView;

		    tf = tf.Find("WrapContent");
		    m_itemListWrapContent = tf.GetComponent("XUIWrapContent") as UILib.IXUIWrapContent;
		    m_itemListWrapContent.RegisterItemUpdateEventHandler(RankWrapItemListUpdated);
	    }

        /// <summary>
        /// Ignored while the panel is hidden; otherwise rebuilds everything from the document.
        /// </summary>
        public void UpdateUI()
        {
            if (IsVisible() == false)
        	{
        		return;
        	}

            FillContent();
        }

        private void FillContent()
        {
            m_curProf = (uint)m_doc.CurProf;
            // Clearing the selection makes FillItemType select the first suit it finds.
            m_curItemData = null;

            FillItemType();

            m_curProfLab.SetText(XSingleton<XProfessionSkillMgr>.singleton.GetProfName((int)m_curProf));
        }
        
        public void FillItemType()
        {
            if (IsVisible() == false)
            {
                return;
            }

            List<EquipInheritData> itemTypeList = m_doc.EquipInheritDataList;
            // An empty list returns before the pools are cleared, so the tabs drawn earlier stay
            // on screen.
            if (itemTypeList.Count <= 0)
            {
                return;
            }

            m_itemType1stPool.ReturnAll(false);
            m_itemType2ndPool.ReturnAll(true);
            
            for (int i = 0; i < itemTypeList.Count; i++)
            {
                EquipInheritData data = itemTypeList[i];
                
                GameObject itemType1st = m_itemType1stPool.FetchGameObject(false);
                itemType1st.name = i.ToString();

                UILib.IXUISprite spr = itemType1st.transform.Find("Switch").GetComponent("XUISprite") as UILib.IXUISprite;
                spr.RegisterSpriteClickEventHandler(OnClickItemType1st);
                
                UILib.IXUILabel selLab = itemType1st.transform.Find("SelectLab").GetComponent("XUILabel") as UILib.IXUILabel;
                UILib.IXUILabel unSelLab = itemType1st.transform.Find("UnSelectLab").GetComponent("XUILabel") as UILib.IXUILabel;

                selLab.SetText(data.TabName);
                unSelLab.SetText(data.TabName);

                itemType1st.transform.Find("RedPoint").gameObject.SetActive(data.HadRedPoint);
                
                Transform childList = itemType1st.transform.Find("ChildList");
                // A child list with zero height scale gets its switch sprite set and its tween
                // played forward.
                if (childList.localScale.y == 0)
                {
                    spr.SetSprite("l_add_01");
                    (spr.gameObject.GetComponent("XUIPlayTween") as UILib.IXUITweenTool).PlayTween(true);
                }

                // Includes profession 0 suits; null when this tab has nothing for the profession,
                // which leaves the tab without children.
                List<EquipInheritSuit> itemType2ndList = data.Get(m_curProf);
                
                for (int j = 0; itemType2ndList != null && j < itemType2ndList.Count; j++)
                {
                    EquipInheritSuit suitData = itemType2ndList[j];

                    // When no suit is selected, the first suit of the first tab that has any
                    // becomes the selection.
                    if (m_curItemData == null && j == 0)
                    {
                        m_curItemData = suitData;
                    }

                    GameObject itemType2nd = m_itemType2ndPool.FetchGameObject(false);
                    itemType2nd.name = suitData.TabType.ToString();

                    UILib.IXUICheckBox type2Box = itemType2nd.GetComponent("XUICheckBox") as UILib.IXUICheckBox;

                    // Packs the tab index and suit index into one ID, decoded by
                    // RegisterToggleClick with / 1000 and % 1000. Example: tab 2, suit 3 gives
                    // 2003. This holds only while a tab has fewer than 1000 suits.
                    type2Box.ID = (ulong)i * 1000 + (ulong)j;
                    type2Box.RegisterOnCheckEventHandler(RegisterToggleClick);
                    itemType2nd.transform.parent = childList;
                    itemType2nd.transform.localScale = Vector3.one;
                    // Stacks children downward by sprite height, counting the child just added.
                    // Example: with height 40 the first child sits at y -20 and the second at -60.
                    itemType2nd.transform.localPosition = new Vector3(0, -(childList.childCount - 0.5f) * type2Box.spriteHeight, 0);

                    UILib.IXUILabel subSelLab = itemType2nd.transform.Find("SelectLab").GetComponent("XUILabel") as UILib.IXUILabel;

                    subSelLab.SetText(suitData.TabName);

                    UILib.IXUILabel subUnSelLab = itemType2nd.transform.Find("UnSelectLab").GetComponent("XUILabel") as UILib.IXUILabel;
                    subUnSelLab.SetText(suitData.TabName);

                    itemType2nd.transform.Find("RedPoint").gameObject.SetActive(suitData.HadRedPoint);
                    
                    // Every box starts unchecked so a pooled box does not keep an earlier check.
                    type2Box.ForceSetFlag(false);
                    type2Box.bChecked = false;

                    // Because m_curItemData was already set for the first suit, the match against
                    // suitData decides which box is selected.
                    if (i == 0 && j == 0 && m_curItemData == null
                        || m_curItemData == suitData)
                    {
                        m_curItemType2nd = type2Box;
                        type2Box.bChecked = true;
                        type2Box.ForceSetFlag(true);
                        subSelLab.gameObject.SetActive(true);
                        subUnSelLab.gameObject.SetActive(false);

                        // Calling the toggle handler directly loads the item list for the selected
                        // suit without a user click.
                        RegisterToggleClick(type2Box);
                        
                        selLab.gameObject.SetActive(true);
                        unSelLab.gameObject.SetActive(false);
                    }
                    else
                    {
                        type2Box.ForceSetFlag(false);

                        subSelLab.gameObject.SetActive(false);
                        subUnSelLab.gameObject.SetActive(true);

                        // Tab 0 keeps its first-level labels here, so an unselected child switches
                        // only later tabs to their unselected labels.
                        if (i != 0)
                        {
                            selLab.gameObject.SetActive(false);
                            unSelLab.gameObject.SetActive(true);
                        }
                    }
                }

                m_itemTypeTable.RePositionNow();
            }
        }
        
        public void RefreshItemList()
	    {
		    if (m_itemData == null)
		    {
			    return;
		    }
            
		    // Resizes the wrap content to the tuple count and scrolls back to the start.
		    m_itemListWrapContent.SetContentCount(m_itemData.Count);
		    m_itemListScrollView.ResetPosition();
	    }

	    /// <summary>
	    /// Wrap content callback for each row shown; indexes past the data are skipped. A new
	    /// EquipInheritItem view is built over the row transform each time.
	    /// </summary>
	    private void RankWrapItemListUpdated(Transform t, int index)
	    {
		    if (m_itemData == null || m_itemData.Count <= index)
		    {
			    return;
		    }
		    
		    EquipInherit.EquipInheritItem item = new EquipInherit.EquipInheritItem(t);
		    item.SetData(m_itemData[index]);
	    }
        
	    private void OnClickProfMenuSelect(UILib.IXUISprite _spr)
	    {
            m_equipSetProfHandler.SetVisible(true);
	    }
        
	    private void OnClickHelp(UILib.IXUISprite _spr)
	    {
            DlgBase<XCommonHelpTipView, XCommonHelpTipBehaviour>.singleton.ShowHelp(XSysDefine.XSys_Equip_Inherit);
	    }

	    private bool OnLevelCheckClicked(UILib.IXUICheckBox box)
	    {
		    FillContent();

		    return true;
	    }

	    /// <summary>
	    /// Toggles the switch sprite between its two names on each click.
	    /// </summary>
	    private void OnClickItemType1st(UILib.IXUISprite sp)
	    {
		    if (sp.spriteName == "l_add_00")
		    {
			    sp.SetSprite("l_add_01");
		    }
		    else
		    {
			    sp.SetSprite("l_add_00");
		    }
	    }
	    
	    private bool OnClickItemType2nd(EquipInheritSuit suitData)
	    {
		    m_itemData = suitData.Get();

		    RefreshItemList();

		    return true;
	    }

	    /// <summary>
	    /// Check handler for second-level boxes; unchecking is ignored, so only a box becoming
	    /// checked acts.
	    /// </summary>
	    private bool RegisterToggleClick(UILib.IXUICheckBox checkBox)
	    {
		    if (checkBox.bChecked == false)
		    {
			    return false;
		    }
		    
		    int curItemTypeIndex = (int)checkBox.ID / 1000;
		    
		    List<EquipInheritData> itemTypeData = m_doc.EquipInheritDataList;
		    if (itemTypeData == null || curItemTypeIndex >= itemTypeData.Count)
		    {
			    return false;
		    }
            
            // Re-reads the suit list for the current profession, so the decoded indexes refer to
            // the same order FillItemType used.
            m_curSuitList = itemTypeData[curItemTypeIndex].Get(m_curProf);

		    // Moves the selected labels from the previous box to this one; this happens before the
		    // suit index is checked.
		    if (m_curItemType2nd != null)
		    {
			    SetSelectStatus(false);
		    }
		    m_curItemType2nd = checkBox;
		    SetSelectStatus(true);

		    int curIndex = (int)checkBox.ID % 1000;
            
		    if (m_curSuitList == null || curIndex >= m_curSuitList.Count)
		    {
			    return false;
		    }
            
            m_curItemData = m_curSuitList[curIndex];

		    OnClickItemType2nd(m_curItemData);

		    return true;
	    }

	    /// <summary>
	    /// Switches both the box's labels and those of its first-level tab, found two parents up
	    /// because the box sits under the tab's ChildList.
	    /// </summary>
	    private void SetSelectStatus(bool isSelected)
	    {
		    m_curItemType2nd.gameObject.transform.Find("UnSelectLab").gameObject.SetActive(!isSelected);
		    m_curItemType2nd.gameObject.transform.Find("SelectLab").gameObject.SetActive(isSelected);

		    Transform itemType1st = m_curItemType2nd.gameObject.transform.parent.parent;
		    itemType1st.Find("UnSelectLab").gameObject.SetActive(!isSelected);
		    itemType1st.Find("SelectLab").gameObject.SetActive(isSelected);
	    }
    }
}
