/*
 * Shows a purchase dialog for buying battle pass levels with a count stepper. The behaviour binds
 * its widgets by prefab path in Awake. The view reads the unit price from the document and the
 * card item id from global config in Init. A caller passes the limits through Set, which shows the
 * dialog; OnShow then draws the card item and the currency icons and resets the stepper. Changing
 * the count rewrites the total as count times unit price, and the buy button sends a non-zero
 * count to the document's BuyLevel.
 */
using UnityEngine;
using XUtliPoolLib;
using UILib;

namespace XMainClient.UI
{
    class BattlePassLevelUpBehaviour : UICommon.DlgBehaviourBase
    {
        public IXUIButton m_CloseButton;
        public IXUILabel m_billTitleTxt;
        public GameObject m_ItemTpl;
        public IXUIButton m_BuyButton;
        public IXUILabel m_tips;
        public IXUILabel m_UnitPrice;
        public IXUILabel m_TotalPrice;
        public IXUILabel m_ProcedurePrice;
        public IXUISprite m_uniticon;
        public IXUISprite m_totalicon;

        public AuctionNumberOperate m_CountOperate;

        private void Awake()
        {
            m_CloseButton = transform.Find("Close").GetComponent("XUIButton") as IXUIButton;
            m_ItemTpl = transform.Find("Detail/ItemTpl").gameObject;
            m_billTitleTxt = transform.Find("Detail/Title").GetComponent("XUILabel") as IXUILabel;
            m_BuyButton = transform.Find("Detail/Button").GetComponent("XUIButton") as IXUIButton;
            m_tips = transform.Find("Detail/ItemTips").GetComponent("XUILabel") as IXUILabel;
            m_UnitPrice = transform.Find("Detail/SellSuccess/RecentPrice").GetComponent("XUILabel") as IXUILabel;
            m_TotalPrice = transform.Find("Detail/SellSuccess/Grid/Total/Label").GetComponent("XUILabel") as IXUILabel;
            m_ProcedurePrice = transform.Find("Detail/SellSuccess/Grid/Free/Label").GetComponent("XUILabel") as IXUILabel;
            // The count stepper is attached to the same Free node whose label is bound as
            // m_ProcedurePrice.
            m_CountOperate = new AuctionNumberOperate(transform.Find("Detail/SellSuccess/Grid/Free").gameObject, new Vector3(-180, -84, 0));
            m_uniticon = transform.Find("Detail/SellSuccess/RecentPrice/P").GetComponent("XUISprite") as IXUISprite;
            m_totalicon = transform.Find("Detail/SellSuccess/Grid/Total/Label/P").GetComponent("XUISprite") as IXUISprite;
        }
    }
    class BattlePassLevelUpView : UICommon.DlgBase<BattlePassLevelUpView, BattlePassLevelUpBehaviour>
    {
        private XBattlePassDocument _doc;
        public override string fileName
        {
            get
            {
                return "GameSystem/BattlePass/BattlePassBillDlg";
            }
        }

        protected override void Init()
        {
            base.Init();
            _doc = XBattlePassDocument.Doc;
            // The price and card id are read once here rather than on each show, so later changes
            // to the document or config are not picked up.
            UnitPrice = _doc.BattlePassBuyExpRate;
            BattlePassCard1 = XSingleton<XGlobalConfig>.singleton.GetInt("BattlePassCard1");
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
            uiBehaviour.m_CountOperate.RegisterOperateChange(OnCountOperateChange);
            uiBehaviour.m_CloseButton.RegisterClickEventHandler(OnCloseClick);
            uiBehaviour.m_BuyButton.RegisterClickEventHandler(OnBuyClick);
        }

        int MaxLevel = 0;
        int CurLevel = 0;
        int UnitPrice = 0;
        int BattlePassCard1 = 0;
        /// <summary>
        /// Stores the limits before SetVisibleWithAnimation, so SetDetailInfo in OnShow sees the
        /// new MaxLevel.
        /// </summary>
        public void Set(int maxlevel, int curlevel)
        {
            MaxLevel = maxlevel;
            CurLevel = curlevel;
            SetVisibleWithAnimation(true, null);
        }

        private bool OnCloseClick(IXUIButton btn)
        {
            SetVisible(false, true);
            return true;
        }

        private bool OnBuyClick(IXUIButton btn)
        {
            // A count of zero sends no purchase request.
            if (uiBehaviour.m_CountOperate.Cur == 0)
            {
                return true;
            }
            _doc.BuyLevel((uint)uiBehaviour.m_CountOperate.Cur);
            return true;
        }

        private void OnCountOperateChange()
        {
            // cur is a long, so the product is computed in long; for example 30 levels at 100 each
            // gives 3000.
            long cur = uiBehaviour.m_CountOperate.Cur;
            uiBehaviour.m_TotalPrice.SetText((cur * UnitPrice).ToString());
        }

        protected override void OnShow()
        {
            base.OnShow();
            SetDetailInfo();
        }

        private void SetDetailInfo()
        {
            // Draws the card item into the template and tags its icon with the item id, so a click
            // opens that item through UiUtility.OnItemClick.
            XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(uiBehaviour.m_ItemTpl.gameObject, BattlePassCard1, 0, false);
            var icon = uiBehaviour.m_ItemTpl.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
            icon.ID = (ulong)BattlePassCard1;
            icon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
            uiBehaviour.m_tips.SetText(XStringDefineProxy.GetString("BattlePassLevelUpTips"));
            uiBehaviour.m_UnitPrice.SetText(UnitPrice.ToString());
            string smallIconPath;
            string atlas;
            // Both the unit and total price icons show the document's BattlePassBuyExpItem
            // currency.
            XBagDocument.GetItemSmallIconAndAtlas(_doc.BattlePassBuyExpItem, out smallIconPath, out atlas, 0u);
            uiBehaviour.m_uniticon.SetSprite(smallIconPath, atlas, false, false);
            uiBehaviour.m_totalicon.SetSprite(smallIconPath, atlas, false, false);
            // The stepper is reset on every show, using MaxLevel from the latest Set call.
            uiBehaviour.m_CountOperate.Set(MaxLevel, 1, 1, 1, true, false);
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
        }

        protected override void OnHide()
        {
            base.OnHide();
        }

        protected override void OnUnload()
        {
            base.OnUnload();
        }
    }
}
