/*
 * Runs a full-screen battle pass dialog that pushes onto the UI stack and shows one content
 * handler at a time under the behaviour's m_rightTra transform. Init creates the book and task
 * handlers, and the competition handler only when the document reports the season open, then
 * builds one tab per enum value. Checking a tab goes through OnTabClicked and RefreshUi, which
 * hides the current handler, lets SetupHandlers pick the one for that tab, and shows it. OnShow
 * checks the task tab when the document's fromDailyTaskFollow flag is set and the book tab
 * otherwise. RefreshRedPoint copies the document's red point flags onto each tab's marker.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using XUtliPoolLib;
using UILib;

namespace XMainClient.UI
{
    class BattlePassDlg : UICommon.DlgBase<BattlePassDlg, BattlePassBehaviour>
    {
        /// <summary>
        /// Maps each built tab's enum value to its checkbox; a competition tab skipped for a closed
        /// season has no key, so indexing it would throw.
        /// </summary>
        private Dictionary<BattlePassEnum, IXUICheckBox> m_TabsDic = new Dictionary<BattlePassEnum, IXUICheckBox>();
        /// <summary>
        /// Red point object per tab, keyed the same way as m_TabsDic.
        /// </summary>
        private Dictionary<BattlePassEnum, GameObject> m_TabsRedPointDic = new Dictionary<BattlePassEnum, GameObject>();
        /// <summary>
        /// Last system chosen by SetupHandlers; on the first Init it still holds the enum's default
        /// value.
        /// </summary>
        private BattlePassEnum m_selectSys;
        /// <summary>
        /// Handler whose visibility follows the dialog's show and hide; stays null until a tab
        /// selects one.
        /// </summary>
        private DlgHandlerBase m_CurrHandler = null;

        public BattlePassBookHandler _battlePassBookHandler;
        public BattlePassTaskHandler _battlePassTaskHandler;
        public BattlePassCompetitionHandler _battlePassCompetitionHandler;

        private XBattlePassDocument _doc
        {
            get { return XBattlePassDocument.Doc; }
        }

        public override string fileName
        {
            get
            {
                return "GameSystem/BattlePass/BattlePasDlg";
            }
        }

        public override bool autoload
        {
            get
            {
                return true;
            }
        }

        public override bool hideMainMenu
        {
            get
            {
                return true;
            }
        } 
        
        public override bool pushstack
        {
            get
            {
                return true;
            }
        }

        public override bool fullscreenui
        {
            get
            {
                return true;
            }
        }

        protected override void Init()
        {
            base.Init();

            DlgHandlerBase.EnsureCreate(ref _battlePassBookHandler, uiBehaviour.m_rightTra, false, this);
            // The competition handler exists only for an open season, matching the tab set
            // InitTabs builds.
            if (_doc.BattlePassSeasonOpen != 0)
                DlgHandlerBase.EnsureCreate(ref _battlePassCompetitionHandler, uiBehaviour.m_rightTra, false, this);
            DlgHandlerBase.EnsureCreate(ref _battlePassTaskHandler, uiBehaviour.m_rightTra, false, this);

            InitTabs(m_selectSys);
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
            uiBehaviour.m_BtnClose.RegisterClickEventHandler(OnCloseClick);
            uiBehaviour.m_BtnTips.RegisterSpriteClickEventHandler(OnTipsClick);
        }

        private bool OnCloseClick(IXUIButton btn)
        {
            SetVisible(false, true);
            return true;
        }

        private void OnTipsClick(IXUISprite sp)
        {
            XCommonHelpTipView.singleton.ShowHelp(XSysDefine.XSys_BattlePass);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // The flag is consumed here, so the next opening falls back to the book tab unless it
            // is set again.
            if (_doc.fromDailyTaskFollow)
            {
                m_TabsDic[BattlePassEnum.Task].ForceSetFlag(true);
                _doc.fromDailyTaskFollow = false;
            }
            else
            {
                m_TabsDic[BattlePassEnum.Book].ForceSetFlag(true);
            }
            // Re-shows the handler kept from the last visit, since OnHide hid it without clearing
            // m_CurrHandler.
            if (m_CurrHandler != null)
                m_CurrHandler.SetVisible(true);
        }

        public override void StackRefresh()
        {
            base.StackRefresh();          
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
        }

        protected override void OnHide()
        {
            base.OnHide();

            if (m_CurrHandler != null)
            {
                m_CurrHandler.SetVisible(false);
            }
            // Clears the flag also on hide, so a request that was never consumed does not carry
            // over to a later opening.
            _doc.fromDailyTaskFollow = false;
        }

        protected override void OnUnload()
        {
            base.OnUnload();
            DlgHandlerBase.EnsureUnload(ref _battlePassBookHandler);
            DlgHandlerBase.EnsureUnload(ref _battlePassTaskHandler);
            // Uses the same season condition as Init when unloading the competition handler.
            if (_doc.BattlePassSeasonOpen != 0)
                DlgHandlerBase.EnsureUnload(ref _battlePassCompetitionHandler);
        }

        private void InitTabs(BattlePassEnum sys)
        {
            int tabCount = 0;
            // Returns pooled tabs and empties both maps first; otherwise the Add calls below would
            // throw on duplicate keys during a rebuild.
            uiBehaviour.m_TabPool.ReturnAll(false);
            m_TabsDic.Clear();
            m_TabsRedPointDic.Clear();

            foreach (BattlePassEnum value in Enum.GetValues(typeof(BattlePassEnum)))
            {
                // With the season closed, the competition value gets no tab, no checkbox and no
                // red point entry.
                if((BattlePassEnum)value == BattlePassEnum.Competition && _doc.BattlePassSeasonOpen == 0) continue;

                GameObject tabObj = uiBehaviour.m_TabPool.FetchGameObject(false);
                tabObj.transform.parent = uiBehaviour.m_tabParent;
                tabObj.transform.localScale = Vector3.one;
                // Stacks tabs downward one template height apart; with TplHeight 60 the third tab
                // lands at y = -120.
                tabObj.transform.localPosition = new Vector3(0, -uiBehaviour.m_TabPool.TplHeight * tabCount, 0);
                tabCount++;

                IXUICheckBox tabBoj = tabObj.transform.Find("Bg").GetComponent("XUICheckBox") as IXUICheckBox;
                // The checkbox ID carries the enum value so OnTabClicked can cast it back to pick
                // a handler.
                tabBoj.ID = (ulong)value;
                // The title string key is "BattlePassTitle" followed by the enum's numeric value.
                InitTabInfo(tabBoj.gameObject, XStringDefineProxy.GetString("BattlePassTitle" + (uint)value));

                tabBoj.RegisterOnCheckEventHandler(OnTabClicked);
                // When fromDailyTaskFollow is set, no tab is checked here; OnShow checks the task
                // tab instead.
                if ((BattlePassEnum)value == sys && !_doc.fromDailyTaskFollow)
                    tabBoj.ForceSetFlag(true);
                else
                    tabBoj.ForceSetFlag(false);

                GameObject redPoint = tabObj.transform.Find("Bg/RedPoint").gameObject;
                // Markers start hidden until RefreshRedPoint sets them.
                redPoint.SetActive(false);
                m_TabsDic.Add((BattlePassEnum)value, tabBoj);
                m_TabsRedPointDic.Add((BattlePassEnum)value, redPoint);
            }
        }

        private void InitTabInfo(GameObject tab, string tabName)
        {
            IXUILabel normalText = tab.transform.Find("TextLabel").GetComponent("XUILabel") as IXUILabel;
            IXUILabel selectedText = tab.transform.Find("SelectedTextLabel").GetComponent("XUILabel") as IXUILabel;
            normalText.SetText(tabName);
            selectedText.SetText(tabName);
        }

        public bool OnTabClicked(IXUICheckBox checkbox)
        {
            // Events for a checkbox turning off are ignored, so only the newly checked tab drives
            // RefreshUi.
            if(!checkbox.bChecked)
                return false;
            return RefreshUi((BattlePassEnum)checkbox.ID);
        }

        private bool RefreshUi(BattlePassEnum sys)
        {
            if(m_CurrHandler != null)
                m_CurrHandler.SetVisible(false);

            SetupHandlers(sys);

            if(m_CurrHandler != null)
                m_CurrHandler.SetVisible(true);

            return true;
        }

        /// <summary>
        /// An enum value outside the three cases updates m_selectSys but leaves m_CurrHandler
        /// unchanged.
        /// </summary>
        private void SetupHandlers(BattlePassEnum sys)
        {
            m_selectSys = sys;
            switch (sys)
            {
                case BattlePassEnum.Book:
                    m_CurrHandler = DlgHandlerBase.EnsureCreate(ref _battlePassBookHandler, uiBehaviour.m_rightTra, false, this);
                    break;
                case BattlePassEnum.Competition:
                    m_CurrHandler = DlgHandlerBase.EnsureCreate(ref _battlePassCompetitionHandler, uiBehaviour.m_rightTra, false, this);
                    break;
                case BattlePassEnum.Task:
                    m_CurrHandler = DlgHandlerBase.EnsureCreate(ref _battlePassTaskHandler, uiBehaviour.m_rightTra, false, this);
                    break;
            }
        }

        /// <summary>
        /// Walks only the tabs InitTabs built; the task tab lights when either the weekly or the
        /// daily task flag is set.
        /// </summary>
        public void RefreshRedPoint()
        {
            foreach (var item in m_TabsRedPointDic)
            {
                var type = item.Key;
                var obj = m_TabsRedPointDic[type];
                var isRedPoint = false;
                switch (type)
                {
                    case BattlePassEnum.Book:
                        isRedPoint = _doc.BookRedPoint;
                        break;
                    case BattlePassEnum.Task:
                        isRedPoint = (_doc.WeekTaskRedPoint || _doc.DailyTaskRedPoint);
                        break;
                    case BattlePassEnum.Competition:
                        isRedPoint = _doc.SeasonTaskRedPoint;
                        break;
                }
                obj.SetActive(isRedPoint);
            }
        }
    }
}
