/*
 * Holds the widget references of the monster pet main dialog, resolved once in Awake from fixed
 * child paths under the dialog root, so that the dialog view can use them as plain fields.
 */
using UnityEngine;
using UILib;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient
{
    public class MonsterPetBehaviour : XMainClient.UI.UICommon.DlgBehaviourBase
    {
        public IXUISprite m_CloseBtn;
        public IXUISprite m_HelpBtn;
        public IXUISprite m_BonusBtn;
        public IXUISprite m_TipsBtn;
        public IXUISprite m_BtnRewardBtn;
        public IXUIWrapContent WrapContent;
        public IXUIScrollView m_GroupListView;
        public GameObject m_TipsPanelObj;
        public IXUILabel m_TipsLabel;
        public IXUILabel m_StarNum;
        public Transform m_ItemListPanel;
        public Transform m_RewardFrame;
        public Transform m_DetailFrame;
        public Transform m_AttrFrame;
        public XUIPool petGroupPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        public XUIPool m_tabPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        public GameObject m_rewardRedp;

        public void Awake()
        {
            // The four frames are found directly under the dialog root, while most of the list and
            // button widgets sit under GroupInfo.
            this.m_ItemListPanel = base.transform.Find("ItemListPanel");
            this.m_RewardFrame = base.transform.Find("PointRewardFrame");
            this.m_DetailFrame = base.transform.Find("Detail");
            this.m_AttrFrame = base.transform.Find("AttrFrame");
            this.m_CloseBtn = (base.transform.Find("Close").GetComponent("XUISprite") as IXUISprite);
            this.m_HelpBtn = (base.transform.Find("Help").GetComponent("XUISprite") as IXUISprite);
            // Anchors the lookups for the tab menu, the tips panel, the star count, the reward and
            // attribute buttons and the group list.
            Transform transform = base.transform.Find("GroupInfo");
            Transform tabTpl = transform.Find("Menu/TabTpl");
            // Prefills six tab cells under the Menu node.
            this.m_tabPool.SetupPool(tabTpl.parent.gameObject, tabTpl.gameObject, 6u, false);
            this.m_TipsBtn = (transform.Find("Process/Help").GetComponent("XUISprite") as IXUISprite);
            this.m_TipsPanelObj = transform.Find("Process/Panel").gameObject;
            this.m_TipsLabel = (transform.Find("Process/Panel/Content").GetComponent("XUILabel") as IXUILabel);
            this.m_StarNum = (transform.Find("MasterLevelInfo/StarCount").GetComponent("XUILabel") as IXUILabel);
            this.m_BonusBtn = (transform.Find("BtnAttrTotal").GetComponent("XUISprite") as IXUISprite);
            this.m_BtnRewardBtn = (transform.Find("BtnReward").GetComponent("XUISprite") as IXUISprite);
            // The reward button's red point object is cached so it can be toggled without another
            // lookup.
            this.m_rewardRedp = this.m_BtnRewardBtn.transform.Find("RedPoint").gameObject;
            // The wrap content and the scroll view both belong to the GroupInfo/ItemList node,
            // which holds the group list.
            this.WrapContent = (transform.Find("ItemList/WrapContent").GetComponent("XUIWrapContent") as IXUIWrapContent);
            this.m_GroupListView = (transform.Find("ItemList").GetComponent("XUIScrollView") as IXUIScrollView);
        }
    }
}
