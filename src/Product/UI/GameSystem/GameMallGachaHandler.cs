/*
 * Runs a gacha (lottery) screen. It builds a tab per gacha type from the document's GachaConfig
 * table, keeping only rows that pass the player-level, label and time checks, and makes the first
 * kept row the current selection. It then prices the single and ten draws from the player's bag
 * and runs a free-draw cooldown countdown from OnUpdate. Draw clicks go to the document as RPCs.
 * ShowResultFrame lays out the cached results one by one on timers before the OK button appears.
 * _curGachaEnum and _curGachaTableData hold the current selection and are read by nearly every
 * handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XUtliPoolLib;
using TALNEVEX;

using XMainClient.UI;
using UILib;

namespace XMainClient
{
    /// <summary>
    /// Handler for the gacha panel; subclasses choose which table rows it lists by overriding
    /// typeID.
    /// </summary>
    internal class GameMallGachaHandler : DlgHandlerBase
    {
        #region 引用

        /// <summary>
        /// Gacha document that holds table config, server gacha state and cached results; Init sets
        /// its HandleView to this handler.
        /// </summary>
        private XGachaDocument _doc;

        private Dictionary<uint, IXUICheckBox> m_checkBoxDic = new Dictionary<uint, IXUICheckBox>();

        /// <summary>
        /// Effects that ClearAllFx destroys through the document when the result frame is closed.
        /// </summary>
        private List<XFx> m_FxList = new List<XFx>();

        /// <summary>
        /// Pool of result cells cloned from ResultFrame/ResultTpl; InitUI prepares it with 10
        /// copies, one per item of a ten draw.
        /// </summary>
        private XUIPool m_ResultPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        private List<GameObject> m_ResultList = new List<GameObject>();

        /// <summary>
        /// Twelve tab slots, four from each of Part01, Part02 and Part03 in that order; ShowTabs
        /// fills them by index, so slot order is display order.
        /// </summary>
        private List<GameObject> m_TabList = new List<GameObject>();
        private uint _curGachaEnum;
        /// <summary>
        /// Row of GachaCostTen chosen by RefreshMiniUI, kept so the ten-draw confirmation dialog
        /// quotes the same cost the button shows.
        /// </summary>
        private int _curTenCostTypeIndex;

		/// <summary>
		/// Table row for _curGachaEnum; it stays null until a tab is chosen, so handlers check it
		/// before use.
		/// </summary>
		private GachaTable.RowData _curGachaTableData;
        #endregion 

		/// <summary>
		/// Label value a table row must have for ShowTabs to list it; the base handler lists label
		/// 0.
		/// </summary>
		protected virtual int typeID()
		{
			return 0;
		}

        protected override void Init()
        {
            base.Init();
            _doc = XDocuments.GetSpecificDocument<XGachaDocument>(XGachaDocument.uuID);
            // Registers this handler as the document's view before the UI is built.
            _doc.HandleView = this;
            m_tabstatedown = false;
            InitUI();
        }

        /// <summary>
        /// Prefab path this handler loads its UI from.
        /// </summary>
        protected override string FileName
        {
            get
            {
                return "GameSystem/GachaFame";
            }
        }

        private IXUITexture m_BgTexture;
        private IXUIButton m_DropBtn;
        private IXUILabel  m_TipsLabel;
        private IXUISprite m_OnceBtn;
        private IXUISprite m_TenBtn;
        private IXUILabelSymbol m_OncePrice;
        private IXUILabelSymbol m_TenPrice;
        
        private IXUIButton m_OkButton;
        private GameObject m_Block;
        private IXUITweenTool m_OkButtonTween;

        private Transform m_ResultFrame;
        private IXUILabel  m_ResultTitle;
        private Vector3 m_GachaOnePos;
        private Vector3 m_GachaTenPos;

        private IXUISprite m_arrowup;
        private IXUISprite m_arrowdown;
        private IXUITweenTool m_tweenarrow;
        private IXUITweenTool m_tweenlist_2;
        private GameObject m_selecttabs;
        private GameObject Container;
        private GameObject InitContainer;
        private IXUIButton m_CustomerService;
        private GameObject m_black;
        private IXUILabelSymbol m_oncetips;
        private IXUILabel m_tentips;
        private IXUISprite m_tips;
        private IXUISprite m_tenicon;
        private GameObject _gachagiftwindowsPanel;
        private ItemListHandler _itemListHandler;
        /// <summary>
        /// True while the tab list is scrolled down (arrowdown played); ShowTabs uses it to decide
        /// which arrow to show, and OnHide resets it.
        /// </summary>
        private bool m_tabstatedown;

        /// <summary>
        /// Caches every widget by child path, so these strings must match the prefab hierarchy; a
        /// missing child makes the lookup fail here.
        /// </summary>
        private void InitUI()
        {
            _gachagiftwindowsPanel = transform.Find("GiftWindow").gameObject;
            _gachagiftwindowsPanel.SetActive(false);
            m_CustomerService = transform.Find("CustomerService").GetComponent("XUIButton") as IXUIButton;

            Container = transform.Find("List/Container").gameObject;
            InitContainer = transform.Find("List/InitPosion").gameObject;
            m_black = transform.Find("List/black").gameObject;
            m_tips = transform.Find("Button/Sprite").GetComponent("XUISprite") as IXUISprite;

            m_arrowup = transform.Find("List/Container/arrow_up").GetComponent("XUISprite") as IXUISprite;
            m_arrowdown = transform.Find("List/Container/arrow_down").GetComponent("XUISprite") as IXUISprite;
            
			// Distinct IDs let both arrows share OnArrowClick, which branches on 1 for up and 2
			// for down.
			m_arrowup.ID = 1;
			m_arrowdown.ID = 2;
            m_tweenarrow = transform.Find("List/Container").GetComponent("XUIPlayTween") as IXUITweenTool;
            m_tweenlist_2 = transform.Find("List/ScrollView/Part02").GetComponent("XUIPlayTween") as IXUITweenTool;

            m_DropBtn     = transform.Find("Button/ShopBtn").GetComponent("XUIButton") as IXUIButton;
            m_OnceBtn     = transform.Find("Button/once").GetComponent("XUISprite") as IXUISprite;
            m_TenBtn      = transform.Find("Button/ten").GetComponent("XUISprite") as IXUISprite;
            m_OncePrice = transform.Find("Button/once/price/num").GetComponent("XUILabelSymbol") as IXUILabelSymbol;
            m_TenPrice  = transform.Find("Button/ten/price/num").GetComponent("XUILabelSymbol") as IXUILabelSymbol;
            m_BgTexture = transform.Find("MainBanner").GetComponent("XUITexture") as IXUITexture;
            m_TipsLabel = transform.Find("Button/Tip").GetComponent("XUILabel") as IXUILabel;
            
            m_ResultFrame = transform.Find("ResultFrame");
            Transform resultTpl = this.transform.transform.Find("ResultFrame/ResultTpl");
            // Ten pooled copies cover the largest result set, a ten draw, without creating more.
            m_ResultPool.SetupPool(resultTpl.parent.gameObject, resultTpl.gameObject, 10, false);
            
            m_OkButton = this.transform.transform.Find("ResultFrame/OkButton").GetComponent("XUIButton") as IXUIButton;
            m_OkButtonTween = this.transform.transform.Find("ResultFrame/OkButton").GetComponent("XUIPlayTween") as IXUITweenTool;
            m_Block = this.transform.transform.Find("ResultFrame/Block").gameObject;
            m_GachaOnePos = this.transform.transform.Find("ResultFrame/OnePos").localPosition;
            m_GachaTenPos = this.transform.transform.Find("ResultFrame/TenPos").localPosition;

            m_tenicon = transform.Find("Button/TIP").GetComponent("XUISprite") as IXUISprite;
            m_tentips = transform.Find("Button/Tip").GetComponent("XUILabel") as IXUILabel;
			m_oncetips = transform.Find("Button/Tip2").GetComponent("XUILabelSymbol") as IXUILabelSymbol;
            m_ResultTitle = transform.Find("ResultFrame/line/t").GetComponent("XUILabel") as IXUILabel;
            m_black.SetActive(false);

			// The buttons carry their GachaQueryType in ID, which OnGachaClicked casts back;
			// RefreshFreeTimes and UpdateLeftTime may switch the single button to GachaLotteryCD
			// for a free draw.
			m_OnceBtn.ID = (ulong)(GachaQueryType.GachaLotteryOne);
			m_TenBtn.ID  = (ulong)(GachaQueryType.GachaLotteryTen);

            // Creates the item list handler inside the gift window panel, which
            // OnDropFastionClicked uses to show the drop list.
            EnsureCreate(ref _itemListHandler, _gachagiftwindowsPanel, this, false);

            m_TabList.Clear();
            // Tab children are named "01" to "04" in each part, giving slots 0-3 from Part01, 4-7
            // from Part02 and 8-11 from Part03.
            for (int i = 1; i <= 4; i++)
            {
                GameObject tab = transform.Find("List/Part01/0" + i).gameObject;
                m_TabList.Add(tab);
            }
            for (int i = 1; i <= 4; i++)
            {
                GameObject tab = transform.Find("List/ScrollView/Part02/0" + i).gameObject;
                m_TabList.Add(tab);
            }
            for (int i = 1; i <= 4; i++)
            {
                GameObject tab = transform.Find("List/ScrollView/Part03/0" + i).gameObject;
                m_TabList.Add(tab);
            }
        }

        /// <summary>
        /// Walks the table in order and fills slots with rows whose OpenLevel range (both ends
        /// inclusive) contains the player level and whose Label equals typeID. The walk stops when
        /// all twelve slots are used, and any slots left over are hidden.
        /// </summary>
        private void ShowTabs()
        {
            int count = 0;
            for (int i = 0, imax = _doc.GachaConfig.Table.Length; i < imax && count < m_TabList.Count; ++i)
            {
                GachaTable.RowData data = _doc.GachaConfig.Table[i];
                if (XSingleton<XAttributeMgr>.singleton.XPlayerData.Level >= data.OpenLevel[0]
                    && XSingleton<XAttributeMgr>.singleton.XPlayerData.Level <= data.OpenLevel[1]
                    && (int)data.Label == typeID())
                {
                    if (data.showtype == 2)
                    {
                        // A showtype 2 row is time-checked only when both begintime and endtime
                        // are non-empty; if either is null or empty the row is shown with no time
                        // limit.
                        if (!(data.begintime == null || data.begintime.Length == 0 || data.endtime == null || data.endtime.Length == 0))
                        {
                            if (!this.CheckTime(data))
                            {
                                continue;
                            }
                        }
                    }
                    GameObject Tab = m_TabList[count];
                    Tab.SetActive(true);
                    // The first row listed becomes the selection: the old highlight is removed,
                    // this tab is lit, and the current type, row and main banner follow it.
                    if (count == 0)
                    {
                        if (m_selecttabs != null)
                        {
                            (m_selecttabs.transform.Find("selectLight")).gameObject.SetActive(false);
                            m_selecttabs.transform.Find("Black").gameObject.SetActive(true);
                        }
                        m_selecttabs = Tab;
                        (Tab.transform.Find("selectLight").GetComponent("XUISprite") as IXUISprite).SetVisible(true);
                        Tab.transform.Find("Black").gameObject.SetActive(false);

                        _curGachaEnum = data.GachaType;
                        _curGachaTableData = _doc.GetGachaTableByType(_curGachaEnum);
                        m_BgTexture.SetTexturePath("atlas/UI/common/Pic/" + data.Banner);
                    }
                    else
                    {
                        Tab.transform.Find("Black").gameObject.SetActive(true);
                    }
                    IXUITexture tex = Tab.transform.Find("MinBanner").GetComponent("XUITexture") as IXUITexture;
                    Tab.transform.Find("NoBanner").gameObject.SetActive(false);
                    // The mini banner's ID stores the gacha type so OnTabClick can recover it.
                    tex.ID = (ulong)data.GachaType;
                    this.InitTabInfo(Tab, data.MiniBanner);
                    tex.RegisterLabelClickEventHandler(OnTabClick);
                    count++;
                }
            }
            // Arrows appear only when more than four tabs are listed, that is, when tabs spill
            // past Part01. With six tabs and m_tabstatedown false, only the down arrow shows.
            if (count <= 4)
            {
                 m_arrowup.SetVisible(false);
                 m_arrowdown.SetVisible(false);
            }
            else
            {
                 m_arrowup.SetVisible(m_tabstatedown);
                 m_arrowdown.SetVisible(!m_tabstatedown);
            }
            for (int i = count; i < m_TabList.Count; i++)
            {
                m_TabList[i].SetActive(false);
            }
        }

        /// <summary>
        /// begintime and endtime are [year, month, day, hour], and a window of any other length
        /// fails. Minutes are set to zero and both ends are inclusive. For example, with an end
        /// hour of 18 a server time of 18:00 passes but 18:30 fails.
        /// </summary>
        private bool CheckTime(GachaTable.RowData data)
        {
            DateTime serverTime = XSingleton<UiUtility>.singleton.TimeNow(XSingleton<XServerTimeMgr>.singleton.GetServerTimeNum(), true);
            if(data.begintime.Length != 4 || data.endtime.Length != 4)
            {
                return false;
            }
            DateTime beginTime = new DateTime((int)data.begintime[0], (int)data.begintime[1], (int)data.begintime[2], (int)data.begintime[3],0,0);
            DateTime endTime = new DateTime((int)data.endtime[0], (int)data.endtime[1], (int)data.endtime[2], (int)data.endtime[3],0,0);
            if (beginTime <= serverTime && serverTime <= endTime )
            {
                return true;
            }
            return false;
        }

        private void InitTabInfo(GameObject go, string Banner = "")
        {
            IXUITexture miniBanner = go.transform.Find("MinBanner").GetComponent("XUITexture") as IXUITexture;
            miniBanner.SetTexturePath("atlas/UI/common/Pic/" + Banner);
        }

        /// <summary>
        /// Switches the current type and row to the clicked tab, moves the highlight from the old
        /// tab to this one, and asks the document for that type's gacha info.
        /// </summary>
        private void OnTabClick(IXUITexture tex)
        {
            _curGachaEnum = (uint)tex.ID;
            _curGachaTableData = _doc.GetGachaTableByType(_curGachaEnum);
            (m_selecttabs.transform.Find("selectLight").GetComponent("XUISprite") as IXUISprite).SetVisible(false);
            (m_selecttabs.transform.Find("Black").GetComponent("XUISprite") as IXUISprite).SetVisible(true);
            // The clicked texture sits directly under its tab object, so its parent is the tab
            // that takes the highlight.
            GameObject go =  tex.gameObject.transform.parent.gameObject;
            m_selecttabs = go;
            (m_selecttabs.transform.Find("selectLight").GetComponent("XUISprite") as IXUISprite).SetVisible(true);
            (m_selecttabs.transform.Find("Black").GetComponent("XUISprite") as IXUISprite).SetVisible(false);
            _doc.QueryGachaInfo(_curGachaEnum);
        }

        /// <summary>
        /// Binds both draw buttons to one handler, which tells them apart by their IDs.
        /// </summary>
        public override void RegisterEvent()
        {
            base.RegisterEvent();
            m_OnceBtn.RegisterSpriteClickEventHandler(OnGachaClicked);
            m_TenBtn.RegisterSpriteClickEventHandler(OnGachaClicked);
            m_OkButton.RegisterClickEventHandler(OnOkButtonClicked);
            m_DropBtn.RegisterClickEventHandler(OnDropFastionClicked);
            m_arrowdown.RegisterSpriteClickEventHandler(OnArrowClick);
            m_arrowup.RegisterSpriteClickEventHandler(OnArrowClick);
            m_CustomerService.RegisterClickEventHandler(OnCustomClick);
            m_tips.RegisterSpriteClickEventHandler(OnShowProbabilityClick);
        }

        void OnArrowClick(IXUISprite sp)
        {
            if (sp.ID == 1)
            {
                m_tabstatedown = false;
                arrowup();
            }
            else if(sp.ID == 2)
            {
                m_tabstatedown = true;
                arrowdown();
            }
        }
        /// <summary>
        /// Snaps the tab list back to the top: it resets both tweens, moves Container to
        /// InitPosion's position and hides the dimming overlay.
        /// </summary>
        void arrowup()
        {
            m_tweenarrow.ResetTween(true);
            Container.gameObject.transform.localPosition = InitContainer.gameObject.transform.localPosition;
            m_tweenlist_2.ResetTween(true);
            m_arrowup.SetVisible(false);
            m_arrowdown.SetVisible(true);
            m_black.SetActive(false);
        }
        /// <summary>
        /// Plays both tweens forward to scroll to the lower tabs and shows the dimming overlay.
        /// </summary>
        void arrowdown()
        {
            m_tweenarrow.PlayTween(true, -1f);
            m_tweenlist_2.PlayTween(true, -1f);
            m_arrowup.SetVisible(true);
            m_arrowdown.SetVisible(false);
            m_black.SetActive(true);
        }

        /// <summary>
        /// Closes any result frame and clears the document's flag before rebuilding tabs and
        /// prices. The info query uses _curGachaEnum as it stands before ShowTabs reselects the
        /// first tab.
        /// </summary>
        protected override void OnShow()
        {
            base.OnShow();
            m_ResultFrame.gameObject.SetActive(false);
            _doc.ShowGachaResultFrame = false;

            _doc.QueryGachaInfo(_curGachaEnum);

            ShowTabs();
            RefreshUi();
        }

        /// <summary>
        /// Returns a scrolled list to the top so the next show starts with the first tabs in view.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            _doc.ShowGachaResultFrame = false;
            m_ResultFrame.gameObject.SetActive(false);
            if (m_tabstatedown)
            {
                arrowup();
                m_tabstatedown = false;
            }
        }

        /// <summary>
        /// Drops the selected tab reference so a later ShowTabs does not touch objects from the
        /// unloaded UI.
        /// </summary>
        public override void OnUnload()
        {
            base.OnUnload();
            EnsureUnload(ref _itemListHandler);
            m_selecttabs = null;
        }

        public void Refresh()
        {
			
        }

        public void RefreshUi()
        {
            RefreshMiniUI();
        }

        /// <summary>
        /// Stops any running countdown first; RefreshFreeTimes restarts it when needed.
        /// GachaCostOne rows are [itemId, count] pairs tried in order, and the first row the bag
        /// covers is used. The last row is used even if the bag cannot cover it.
        /// </summary>
        private void RefreshMiniUI()
        {
            m_AutoRefreshTimeET.LeftTime = 0f;
            m_AutoRefresh = false;
            if (_curGachaTableData != null)
            {
                // Puts the single button back to a paid draw; RefreshFreeTimes switches it to a
                // free draw if the cooldown is over.
                m_OnceBtn.ID = (ulong)(GachaQueryType.GachaLotteryOne);

                m_BgTexture.SetTexturePath("atlas/UI/common/Pic/" + _curGachaTableData.Banner);

                bool bTicket = false;
                for (int i = 0; i < _curGachaTableData.GachaCostOne.Count; i++)
                {
                    uint cost_id = _curGachaTableData.GachaCostOne[i, 0];
                    uint cost_count = _curGachaTableData.GachaCostOne[i, 1];
                    int bag_count = (int)XSingleton<XGame>.singleton.Doc.XBagDoc.GetItemCount((int)cost_id);
                    // 道具不足，遍历完表格直接使用钻石
                    if (i == _curGachaTableData.GachaCostOne.Count - 1 || cost_count <= bag_count)
                    {
                        m_OncePrice.InputText = XLabelSymbolHelper.FormatCostWithIconBlank((int)cost_count, (ItemEnum)cost_id);

                        if (i == _curGachaTableData.GachaCostOne.Count - 1)
                        {
                            m_oncetips.SetVisible(false);
                        }
                        else
                        {
                            bTicket = true;
                            m_oncetips.SetVisible(true);
                            m_oncetips.InputText = string.Format(XStringDefineProxy.GetString("GachaOnceTips"), XLabelSymbolHelper.FormatSmallIcon((int)cost_id), cost_count, bag_count);
                        }
                        break;
                    }
                }

                // Same selection for the ten draw. The chosen index is saved for the confirmation
                // dialog, and no tip is shown.
                for (int i = 0; i < _curGachaTableData.GachaCostTen.Count; i++)
                {
                    uint cost_id = _curGachaTableData.GachaCostTen[i, 0];
                    uint cost_count = _curGachaTableData.GachaCostTen[i, 1];
                    int bag_count = (int)XSingleton<XGame>.singleton.Doc.XBagDoc.GetItemCount((int)cost_id);
                    // 道具不足，遍历完表格直接使用钻石
                    if (i == _curGachaTableData.GachaCostTen.Count - 1 || cost_count <= bag_count)
                    {
                        m_TenPrice.InputText = XLabelSymbolHelper.FormatCostWithIconBlank((int)cost_count, (ItemEnum)cost_id);
                        _curTenCostTypeIndex = i;
                        break;
                    }
                }
                m_tenicon.SetSprite(_curGachaTableData.TenIcon);

                // bTicket is true when a non-last row was chosen, which lets RefreshFreeTimes keep
                // the ticket tip instead of replacing it with a countdown.
                RefreshFreeTimes(bTicket);
            }
          

        }

        /// <summary>
        /// Ticks the free-draw countdown once per frame while UpdateLeftTime keeps m_AutoRefresh
        /// set.
        /// </summary>
        public override void OnUpdate()
        {
            base.OnUpdate();
           
            if (m_AutoRefresh)
            {
                UpdateLeftTime();
            }
        }
            
        private bool m_AutoRefresh = false;
        /// <summary>
        /// 冷却时间(gachaTime等于0 或者 >0)
        /// </summary>
        private void RefreshFreeTimes(bool isticket = false)
        {
            TALNEVEX.GachaTypeInfo gachaData = _doc.QueryGachaDataByType(_curGachaEnum);
            if (gachaData == null)
            {
                return;
            }
            // A positive last_start_cd_time becomes the countdown's starting time, unless a ticket
            // cost is showing. A zero value means the free draw is ready now.
            if (gachaData.last_start_cd_time > 0)
            {
                if (isticket)
                {
                    return;
                }
                m_AutoRefreshTimeET.LeftTime = gachaData.last_start_cd_time;
                UpdateLeftTime();
            }
            else if (gachaData.last_start_cd_time == 0)
            {
                m_oncetips.SetVisible(false);
                m_OncePrice.InputText = XStringDefineProxy.GetString("GaCha_Free");
                // The single button now asks for the free (GachaLotteryCD) draw, and its price
                // reads as free.
                m_OnceBtn.ID = (ulong)(GachaQueryType.GachaLotteryCD);
            }
            else 
            {
                m_OnceBtn.ID = (ulong)(GachaQueryType.GachaLotteryOne);
            }
        }
        /// <summary>
        /// Countdown whose LeftTime is loaded from the server value and advanced by Update each
        /// frame.
        /// </summary>
        private XElapseTimer m_AutoRefreshTimeET = new XElapseTimer();
        /// <summary>
        /// Advances the timer, then shows the remaining time in the tip and keeps ticking. Once the
        /// time reaches zero it stops ticking and switches the single button to the free draw, as
        /// the zero branch of RefreshFreeTimes does.
        /// </summary>
        private void UpdateLeftTime()
        {
            m_AutoRefreshTimeET.Update();
            if (m_AutoRefreshTimeET.LeftTime > 0)
            {
                m_AutoRefresh = true;
                m_oncetips.SetVisible(true);
                m_oncetips.InputText = string.Format(XStringDefineProxy.GetString("GaCha_CD_Tips"), XSingleton<UiUtility>.singleton.TimeFormatString((int)m_AutoRefreshTimeET.LeftTime, 2, 3, 4, false, true));
            }
            else 
            {
                m_AutoRefresh = false;
                m_oncetips.SetVisible(false);
                m_OncePrice.InputText = XStringDefineProxy.GetString("GaCha_Free");
                m_OnceBtn.ID = (ulong)(GachaQueryType.GachaLotteryCD);
            } 
        }

        /// <summary>
        /// Shows the current row's probability text in the shared help popup.
        /// </summary>
        private void OnShowProbabilityClick(IXUISprite sp)
        {
            if (_curGachaTableData != null)
            {
                XCommonHelpTipView.singleton.ShowHelp(XStringDefineProxy.GetString("X_Gacha_Probability_Title"), XStringDefineProxy.GetString(_curGachaTableData.GachaProbabilityName), 40);
            }
        }
        /// <summary>
        /// Single and free draws are sent at once. A ten draw first opens a confirmation quoting
        /// the GachaCostTen row saved at _curTenCostTypeIndex. If no row is selected, a ten click
        /// does nothing.
        /// </summary>
        private void OnGachaClicked(IXUISprite sp)
        {
            GachaQueryType type = (GachaQueryType)(sp.ID);

            bool askBeforehand = false;
            if (type == GachaQueryType.GachaLotteryTen)
            {
                askBeforehand = true;
            }
            if (!askBeforehand)
            {   
                _doc.SendGaChaRpc(_curGachaEnum, type);
            }
            else
            {
                if (_curGachaTableData != null)
                {
                    string tex = string.Format(XStringDefineProxy.GetString("GachaLotteryrDialog"),
                        XLabelSymbolHelper.FormatCostWithIconBlank((int)_curGachaTableData.GachaCostTen[_curTenCostTypeIndex, 1], (ItemEnum)_curGachaTableData.GachaCostTen[_curTenCostTypeIndex, 0]));
                    XSingleton<UiUtility>.singleton.ShowModalDialog(tex, OnModalGachaClicked);
                    
                    // The dialog's OK button takes the draw type after the dialog is shown, so
                    // OnModalGachaClicked can read it back.
                    ModalDlg.singleton.uiBehaviour.m_OKButton.ID = sp.ID;
                }
            }
        }

        /// <summary>
        /// Sends the draw stored in the OK button's ID for the current type, then closes the
        /// dialog.
        /// </summary>
        private bool OnModalGachaClicked(IXUIButton btn)
        {
            _doc.SendGaChaRpc(_curGachaEnum, (GachaQueryType)btn.ID); 
            ModalDlg.singleton.SetVisible(false, true);
            return true;
        }

        /// <summary>
        /// Closes the results. If the share document has a lucky-gacha background with a non-zero
        /// sprite that exists, it also opens the share view, tagged as a gacha callback.
        /// </summary>
        public bool OnOkButtonClicked(IXUIButton btn)
        {
            ShowGachaFrame();

            XScreenShotShareDocument shotDoc = XDocuments.GetSpecificDocument<XScreenShotShareDocument>(XScreenShotShareDocument.uuID);
            if (shotDoc.CurShareBgType == ShareBgType.LuckyGacha && shotDoc.SpriteID != 0)
            {
                if (shotDoc.ExistSpriteID())
                {
                    XSingleton<PDatabase>.singleton.shareCallbackType = ShareCallBackType.CallFromGacha;
                    DungeonShareView.singleton.SetVisibleWithAnimation(true, null);
                }
            }           

            return true;
        }

        /// <summary>
        /// Closes the results and shows the access tips for the row's BQID. Zeroing SpriteID means
        /// a later OK click will not open the share view.
        /// </summary>
        public bool OnBQButtonClicked(IXUIButton btn)
        {
            ShowGachaFrame();
            if (_curGachaTableData != null)
            {
                XSingleton<UiUtility>.singleton.ShowGachaAcessTips(_curGachaTableData.BQID);
            }
            XDocuments.GetSpecificDocument<XScreenShotShareDocument>(XScreenShotShareDocument.uuID).SpriteID = 0;
            return true;
        }

        /// <summary>
        /// Hides the results, keeps the document's flag in step and destroys the tracked effects.
        /// </summary>
        public void ShowGachaFrame()
        {
            m_ResultFrame.gameObject.SetActive(false);
            _doc.ShowGachaResultFrame = false;
            ClearAllFx();
        }

        /// <summary>
        /// Shows the results, sets the document's flag and lays out the cached results.
        /// </summary>
        public void ShowResultFrame()
        {
            m_ResultFrame.gameObject.SetActive(true);
            _doc.ShowGachaResultFrame = true;
            RefreshResultFrame();
        }

        /// <summary>
        /// The block covers the frame until the OK button appears. The pool and list are cleared so
        /// a new draw starts empty. A count of exactly 1 uses the single-draw title, and any other
        /// count uses the ten-draw title.
        /// </summary>
        private void RefreshResultFrame()
        {
            m_Block.SetActive(true);
            m_ResultPool.ReturnAll(false);
            m_ResultList.Clear();
            if (_doc.CachedGachaResult.Count == 1)
            {
                m_ResultTitle.SetText(XStringDefineProxy.GetString("X_UI_GachaFame_Result_Title_One"));
            }
            else
            {
                m_ResultTitle.SetText(XStringDefineProxy.GetString("X_UI_GachaFame_Result_Title_Ten"));
            }
            // Each item gets its own timer 0.3 s apart, and the OK button comes 0.3 s after the
            // last one. For ten results, items appear at 0 to 2.7 s and OK at 3.3 s.
            for (int i = 0, count = _doc.CachedGachaResult.Count; i < count; ++i)
            {
                XSingleton<XTimerMgr>.singleton.SetTimer(i * 0.3f, SetupItem, i);
            }
            // The OK button stays invisible at alpha 0 until ShowOkButton plays its tween.
            m_OkButton.SetAlpha(0f);
            XSingleton<XTimerMgr>.singleton.SetTimer(_doc.CachedGachaResult.Count * 0.3f + 0.3f, ShowOkButton, null);
        }

        /// <summary>
        /// Timer callback for result index o. It returns early if the panel was hidden before the
        /// timer fired, so no cells are fetched for a closed panel.
        /// </summary>
        private void SetupItem(object o)
        {
            if (!IsVisible())
            {
                return;
            }
            int id = (int)o;
            // A single result uses the OnePos anchor; any other count uses the TenPos anchor for
            // the grid.
            Vector3 gachaFramePos = _doc.CachedGachaResult.Count == 1 ? m_GachaOnePos : m_GachaTenPos;
            GameObject go = m_ResultPool.FetchGameObject(false);
            m_ResultList.Add(go);
            IXUITweenTool playTween = go.GetComponent("XUIPlayTween") as IXUITweenTool;
            GameObject itemTpl = go.transform.Find("ItemTpl").gameObject;

            IXUISprite item = itemTpl.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;

            XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(itemTpl, (int)_doc.CachedGachaResult[id].itemID, (int)_doc.CachedGachaResult[id].itemCount, false);

            item.ID = (ulong)_doc.CachedGachaResult[id].itemID;
            // Bound items get the bound-item tooltip handler; others get the normal item handler.
            if (_doc.CachedGachaResult[id].isbind)
            {
                item.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnBindItemClick);
            }
            else
            {
                item.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
            }

            XBagDocument.GetItemConf((int)_doc.CachedGachaResult[id].itemID);

            // Five cells per row: index 7 goes to column 2, row 1, so x = anchor + 2×TplWidth and
            // y = anchor − TplHeight.
            go.transform.localPosition = new Vector3(
                gachaFramePos.x + (id % 5 * m_ResultPool.TplWidth),
                gachaFramePos.y - (id / 5 * m_ResultPool.TplHeight));
            
            playTween.ResetTween(true);
            playTween.PlayTween(true, -1f);

			XSingleton<XAudioMgr>.singleton.PlayUISound("Audio/UI/UI_Appear_NormalLoot", true, AudioChannel.Action);
        }

        /// <summary>
        /// Removes the block and plays the OK button's tween, unless the panel was hidden before
        /// the timer fired.
        /// </summary>
        private void ShowOkButton(object o)
        {
            if (!IsVisible())
            {
                return;
            }
            m_Block.SetActive(false);
            m_OkButtonTween.ResetTween(true);
            m_OkButtonTween.PlayTween(true, -1f);
        }

        /// <summary>
        /// Lists the drop items for the current type in the gift window, passing the document's
        /// quality check.
        /// </summary>
        private bool OnDropFastionClicked(IXUIButton btn)
        {
            _itemListHandler.ShowHandleItemList(_doc.ShowDropList((uint)_curGachaEnum), _doc.CheckQuality);
            return true;
        }

        private bool OnCustomClick(IXUIButton btn)
        {
            XSingleton<XLoginDocument>.singleton.RequestCustomerService();
            return true;
        }

        /// <summary>
        /// Destroys each tracked effect through the document and then empties the list.
        /// </summary>
        private void ClearAllFx()
        {
            for (int i = 0; i < m_FxList.Count; ++i)
            {
                _doc.DestroyFx(m_FxList[i]);
            }
            m_FxList.Clear();
        }
    }
}
