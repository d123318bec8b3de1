/*
 * Binds the widgets of the anniversary treasure dialog to fields in Awake, finding each child by
 * its path under the root and casting the found component to a UI interface. It also sets up two
 * pools: one cloned from the item template under Bg/Items and one from the Reward template under
 * the star bar. The rank title and empty-rank markers start hidden. Awake must run before any
 * field is read. A missing path makes Find return null, and the next GetComponent call on it
 * throws.
 */
using UnityEngine;
using UILib;
using XUtliPoolLib;
using XMainClient.UI.UICommon;

namespace XMainClient
{
    class XAnniversaryTreasureBehaviour : DlgBehaviourBase
    {
        public Transform m_ItemPanel;
        public IXUISprite m_Tips;
        public IXUILabel m_TimeTips;
        public IXUISprite m_Close;
        public Transform m_RankPanel;
        public IXUIButton m_BtnOpenOne;
        public IXUIButton m_BtnOpenFive;
        public IXUIScrollView m_RecordScrollView;
        public IXUIScrollView m_RankScrollView;
        public IXUIWrapContent m_RecordWrapContent;
        public IXUIWrapContent m_RankWrapContent;
        public Transform m_MyRankPanel;
        public GameObject m_RankTitle;
        public GameObject m_RankEmpty;
        public IXUICheckBox m_Tab1;
        public IXUICheckBox m_Tab2;
        public IXUICheckBox m_Tab3;
        public IXUICheckBox m_Tab4;
        public Transform m_StarBarPanel;
        public IXUIProgress m_NumProgress;
        public IXUILabel m_NowNumLabel;
        public Transform m_StarTpl;
        /// <summary>
        /// Holds the Bg root found in Awake.
        /// </summary>
        public Transform m_canvas;
        public IXUILabel m_ResetTimeLabel;
        public IXUILabel  m_OneLabel;
        public IXUILabel m_FiveLabel;
        /// <summary>
        /// The pools are built at field initialisation with the shared UI tool but hold nothing
        /// until SetupPool runs in Awake.
        /// </summary>
        public XUIPool m_ItemPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        public XUIPool m_StarPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        void Awake()
        {
            m_canvas = this.transform.Find("Bg");
            Transform tpl = transform.Find("Bg/Items/ItemTpl");
            // The item template's parent is passed as the pool's container, so clones sit beside
            // the template under Bg/Items. Awake does this before the other lookups.
            m_ItemPool.SetupPool(tpl.parent.gameObject, tpl.gameObject, 10, false);
            m_ItemPanel = transform.Find("Bg/Items");
            m_Tips = transform.Find("Bg/Help").GetComponent("XUISprite") as IXUISprite;
            m_Close = transform.Find("Bg/Close").GetComponent("XUISprite") as IXUISprite;
            m_RankPanel = transform.Find("Bg/Rank");
            // The labels, buttons, scroll views and tabs from here on are looked up relative to
            // Bg/Rank, not the root. Moving them out of that node in the prefab breaks these
            // paths.
            m_TimeTips = m_RankPanel.Find("TipTime").GetComponent("XUILabel") as IXUILabel;
            m_ResetTimeLabel = m_RankPanel.Find("ResetTime").GetComponent("XUILabel") as IXUILabel;
            m_BtnOpenOne = m_RankPanel.Find("OpenBtn1").GetComponent("XUIButton") as IXUIButton;
            m_BtnOpenFive = m_RankPanel.Find("OpenBtn5").GetComponent("XUIButton") as IXUIButton;
            m_OneLabel = m_RankPanel.Find("OpenBtn1/T").GetComponent("XUILabel") as IXUILabel;
            m_FiveLabel = m_RankPanel.Find("OpenBtn5/T").GetComponent("XUILabel") as IXUILabel;
            m_RecordScrollView = m_RankPanel.Find("ScrollView1").GetComponent("XUIScrollView") as IXUIScrollView;
            m_RankScrollView = m_RankPanel.Find("ScrollView2").GetComponent("XUIScrollView") as IXUIScrollView;
            m_RecordWrapContent = m_RankPanel.Find("ScrollView1/WrapContent").GetComponent("XUIWrapContent") as IXUIWrapContent;
            m_RankWrapContent = m_RankPanel.Find("ScrollView2/WrapContent").GetComponent("XUIWrapContent") as IXUIWrapContent;
            m_Tab1 = m_RankPanel.Find("TabTpl/Toggle1").GetComponent("XUICheckBox") as IXUICheckBox;
            m_Tab2 = m_RankPanel.Find("TabTpl/Toggle2").GetComponent("XUICheckBox") as IXUICheckBox;
            m_Tab3 = m_RankPanel.Find("TabTpl/Toggle3").GetComponent("XUICheckBox") as IXUICheckBox;
            m_Tab4 = m_RankPanel.Find("TabTpl/Toggle4").GetComponent("XUICheckBox") as IXUICheckBox;
            m_RankTitle = m_RankPanel.Find("Titles").gameObject;
            m_RankEmpty = m_RankPanel.Find("EmptyRank").gameObject;
            m_MyRankPanel = m_RankPanel.Find("MyRankTpl");
            // Both markers are hidden here, and nothing in this class turns them back on.
            m_RankTitle.SetActive(false);
            m_RankEmpty.SetActive(false);

            m_StarBarPanel = transform.Find("Bg/StarBar");
            // The progress component is on the StarBar node itself rather than on a child, while
            // NowNum is a child of it.
            m_NumProgress = m_StarBarPanel.GetComponent("XUIProgress") as IXUIProgress;
            m_NowNumLabel = m_StarBarPanel.Find("NowNum").GetComponent("XUILabel") as IXUILabel;
            // tempStarBar and m_StarTpl refer to the same Reward transform; the pool below is set
            // up from tempStarBar, with the StarBar node as its container.
            Transform tempStarBar = m_StarBarPanel.Find("Reward");
            m_StarTpl = m_StarBarPanel.Find("Reward");
            m_StarPool.SetupPool(tempStarBar.parent.gameObject, tempStarBar.gameObject, 3, false);
        }
    }
}
