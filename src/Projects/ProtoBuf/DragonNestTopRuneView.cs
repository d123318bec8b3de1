/*
 * Runs a full-screen dialog for the top-rune dragon nests. It shows one tab per nest row from the
 * dragon nest document and a detail panel for the selected nest, covering suggested and own power,
 * attributes, member count, rewards, a 3D boss model and donation progress. It also shows a
 * pass-rank list and a first-pass team panel with role avatars. Tabs are built by a coroutine that
 * ends by clicking the most recently set-up unlocked tab, which writes the nest type and
 * expedition id into the document and rebuilds the detail panel. State shared across calls is the
 * document's current type and expedition id, the pooled 3D dummies and a timer token that
 * throttles rank requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using XUtliPoolLib;
using UnityEngine;
using XMainClient.UI.UICommon;
using TALNEVEX;
using UILib;

using XMainClient.UI;

namespace XMainClient
{
	internal class XDragonNestTopRuneView : DlgBase<XDragonNestTopRuneView, XDragonNestTopRuneBehaviour>
	{
		/// <summary>
		/// Source of the current nest type and expedition id, the rank list, first-pass hero infos
		/// and the request senders used by every handler below.
		/// </summary>
		private XDragonNestDocument _doc;

		/// <summary>
		/// Looked up by a row's DragonNestID for its required level, name, display power, player
		/// count and expedition id.
		/// </summary>
		private XExpeditionDocument _expDoc;

		/// <summary>
		/// Used only to call OnTopUIRefreshed at the end of SetupDetailFrame.
		/// </summary>
		private XMainInterfaceDocument _mainDoc;

		/// <summary>
		/// Colour code from the global config, wrapped as "[colour]text[-]" around the suggested
		/// power when it is at most the player's basic power point.
		/// </summary>
		private string m_PPTEnoughColor;

		/// <summary>
		/// Colour code used instead when the suggested power is above the player's basic power
		/// point.
		/// </summary>
		private string m_PPTNotEnoughColor;

        /// <summary>
        /// Tab object whose "BgSelected" child is currently shown; OnTabClicked hides that child
        /// before moving the highlight to another tab.
        /// </summary>
        public GameObject selectTabObj
        {
            get
            {
                return this.m_SelectTabObj;
            }
            private set
            {
                this.m_SelectTabObj = value;
            }
        }

        private GameObject m_SelectTabObj;

		/// <summary>
		/// Cleared in DeleteAvatar together with the base avatar pool.
		/// </summary>
		private Dictionary<int, XDummy> m_AvatarDummys = new Dictionary<int, XDummy>();

		/// <summary>
		/// Boss model dummy; it is passed back into CreateCommonEntityDummy so the existing dummy
		/// can be reused, and OnHide and OnUnload set it to null.
		/// </summary>
		private XDummy m_Dummy;

		/// <summary>
		/// Handle of the one-second rank-request throttle timer; it is killed before a new one is
		/// set, so at most one throttle timer is tracked.
		/// </summary>
		private uint time_token;

		/// <summary>
		/// Nest type currently browsed with the first-pass arrows; 0 means browsing has not
		/// started, so the next arrow click starts from the document's current type.
		/// </summary>
		private int cacheType;

		public override string fileName
		{
			get
			{
				return "GameSystem/ReddragonDlgNew";
			}
		}

		/// <summary>
		/// These overrides set how DlgBase treats the dialog: layer 1, pushed on the stack, full
		/// screen, main menu hidden and auto-loaded.
		/// </summary>
		public override int layer
		{
			get
			{
				return 1;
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

		public override bool hideMainMenu
		{
			get
			{
				return true;
			}
		}

		public override bool autoload
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Caches the three documents and both colour strings once; the handlers below use _doc and
		/// _expDoc without null checks, so Init has to run before them.
		/// </summary>
		protected override void Init()
		{
			base.Init();
			this._doc = XDocuments.GetSpecificDocument<XDragonNestDocument>(XDragonNestDocument.uuID);
			this._expDoc = XDocuments.GetSpecificDocument<XExpeditionDocument>(XExpeditionDocument.uuID);
			this._mainDoc = XDocuments.GetSpecificDocument<XMainInterfaceDocument>(XMainInterfaceDocument.uuID);
			this.m_PPTEnoughColor = XSingleton<XGlobalConfig>.singleton.GetValue("PPTEnoughColor");
			this.m_PPTNotEnoughColor = XSingleton<XGlobalConfig>.singleton.GetValue("PPTNotEnoughColor");
		}

        /// <summary>
        /// Wires the fixed buttons once. Tab sprites come from a pool and get their handlers in
        /// SetupTabTpl, because a tab's handler depends on whether it is locked.
        /// </summary>
        public override void RegisterEvent()
        {
            base.RegisterEvent();
            this.uiBehaviour.m_Close.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnCloseBtnClickedEvent));
            this.uiBehaviour.m_EnterBtn.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnEnterBtnClickedEvent));
            this.uiBehaviour.m_DonateBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnDonateBtnClickedEvent));
            this.uiBehaviour.m_RankBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnRankBtnClickedEvent));
            this.uiBehaviour.ClosePassRankBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.ClosePassRankObj));
            this.uiBehaviour.FirstPassBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OpenFirstPassPanel));
            this.uiBehaviour.CloseFirstPassBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.CloseFirstPassRankObj));
            this.uiBehaviour.leftSpr.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnLeftSprClicked));
            this.uiBehaviour.rightSpr.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnRightSprClicked));
            this.uiBehaviour.helpMain.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.HelpMainOnClick));
            this.uiBehaviour.helpP.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.HelpPOnClick));
        }

		private void HelpMainOnClick(IXUISprite sp)
		{
			DlgBase<XCommonHelpTipView, XCommonHelpTipBehaviour>.singleton.ShowHelp(XSysDefine.XSys_DragonNest_TopRune);
		}

        /// <summary>
        /// Shows the top-rune title and content strings from the string table in the common help
        /// tip.
        /// </summary>
        private void HelpPOnClick(IXUISprite sp)
        {
            string title = XStringDefineProxy.GetString("topRuneTitle");
            string content = XStringDefineProxy.GetString("topRuneContent");
            DlgBase<XCommonHelpTipView, XCommonHelpTipBehaviour>.singleton.ShowHelp(title, content, 40);
        }

		/// <summary>
		/// True when the next rank-button click may send a query; it stays false for one second
		/// after a query, and OnShow resets it to true.
		/// </summary>
		private bool needReqRank = true;

		/// <summary>
		/// The first click sends a rank query and starts a one-second timer; clicks inside that
		/// second only open the panel and show the cached list. Example: a click at 0s sends, a
		/// click at 0.5s reuses RankListData, a click at 1.2s sends again. The sending branch does
		/// not open the panel itself; RefreshRankView activates it when it redraws.
		/// </summary>
		private void OnRankBtnClickedEvent(IXUISprite sp)
		{
			if (this.needReqRank)
			{
				this._doc.SendQueryRankInfoTopRune(0u, true);
				this.needReqRank = false;
				// Kill the old timer before replacing the token, so an earlier timer is not left
				// running under a lost handle.
				XSingleton<XTimerMgr>.singleton.KillTimer(this.time_token);
				this.time_token = 0u;
				this.time_token = XSingleton<XTimerMgr>.singleton.SetTimer(1f, new XTimerMgr.ElapsedEventHandler(this.OnReqRank), null);
			}
			else
			{
				if (!this.uiBehaviour.PassRankObj.activeInHierarchy)
				{
					this.uiBehaviour.PassRankObj.SetActive(true);
				}
				// The empty-list tip follows the cached row count.
				bool active = this._doc.RankListData.Count <= 0;
				this.uiBehaviour.RankEmptyTips.SetActive(active);
			}
		}

		/// <summary>
		/// Timer callback: allows the next rank query and kills the timer by its token.
		/// </summary>
		private void OnReqRank(object o = null)
		{
			this.needReqRank = true;
			XSingleton<XTimerMgr>.singleton.KillTimer(this.time_token);
		}

		private void ClosePassRankObj(IXUISprite sp)
		{
			if (this.uiBehaviour.PassRankObj.activeInHierarchy)
			{
				this.uiBehaviour.PassRankObj.SetActive(false);
			}
		}

        /// <summary>
        /// A donation is sent only when the player reaches the system open level, passes the
        /// selected row's OpenLimit and reaches its expedition's RequiredLevel; otherwise a tip is
        /// shown. OpenLimit is a pair [kind, value]. Kind 1 locks while the level is below value,
        /// kind 2 locks while IsPass(value) returns false, and any other kind adds no lock.
        /// Example: OpenLimit {1, 60} at level 55 is locked.
        /// </summary>
        private void OnDonateBtnClickedEvent(IXUISprite sp)
        {
            bool canDonate = true;
            if (XSingleton<XGameSysMgr>.singleton.GetSystemOpenLevel(XSysDefine.XSys_DragonNest_TopRune) > (long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level))
            {
                canDonate = false;
            }
            else
            {
                bool openLimitLocked = false;
                bool belowRequiredLevel = false;
                TopDragonNestList.RowData curSelectTopDNListRowData = this._doc.GetCurSelectTopDNListRowData();
                if (curSelectTopDNListRowData != null && curSelectTopDNListRowData.OpenLimit.bufferRef != null)
                {
                    int limitKind = (int)curSelectTopDNListRowData.OpenLimit[0];
                    int limitValue = (int)curSelectTopDNListRowData.OpenLimit[1];
                    if (limitKind != 1)
                    {
                        if (limitKind == 2)
                        {
                            openLimitLocked = !this._doc.IsPass(limitValue);
                        }
                    }
                    else
                    {
                        openLimitLocked = ((long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level) < limitValue);
                    }
                }
                // The expedition's RequiredLevel is a second, independent gate; both it and
                // OpenLimit must pass.
                ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID(curSelectTopDNListRowData.DragonNestID);
                belowRequiredLevel = ((long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level) < (long)((ulong)expeditionDataByID.RequiredLevel));
                canDonate = (!openLimitLocked && !belowRequiredLevel);
            }

            if (canDonate)
            {
                // The donation request carries the current nest type, not the expedition id.
                this._doc.SendTopRuneDN(this._doc.CurrTopRuneDNType, XDragonNestDocument.TopRuneReqOp.ReqDonate);
            }
            else
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("TopDNCanNotDonate"), "fece00");
            }
        }
        
        /// <summary>
        /// Hides the dialog with its animation and reports the click as handled.
        /// </summary>
        private bool OnCloseBtnClickedEvent(IXUIButton btn)
		{
			this.SetVisibleWithAnimation(false, null);
			return true;
		}

		/// <summary>
		/// Uses the same unlock checks as donating, but the two failures show different tips: one
		/// for the system open level and one for the nest lock. On success it hands the current
		/// expedition id to the team document's SetAndMatch.
		/// </summary>
		private bool OnEnterBtnClickedEvent(IXUIButton btn)
		{
			if (XSingleton<XGameSysMgr>.singleton.GetSystemOpenLevel(XSysDefine.XSys_DragonNest_TopRune) > (long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level))
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("ERR_INVFIGHT_ME_LEVEL"), "fece00");
				return false;
			}
			bool openLimitLocked = false;
			bool belowRequiredLevel = false;
			TopDragonNestList.RowData curSelectTopDNListRowData = this._doc.GetCurSelectTopDNListRowData();
			if (curSelectTopDNListRowData != null && curSelectTopDNListRowData.OpenLimit.bufferRef != null)
			{
				int limitKind = (int)curSelectTopDNListRowData.OpenLimit[0];
				int limitValue = (int)curSelectTopDNListRowData.OpenLimit[1];
				if (limitKind != 1)
				{
					if (limitKind == 2)
					{
						openLimitLocked = !this._doc.IsPass(limitValue);
					}
				}
				else
				{
					openLimitLocked = ((long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level) < limitValue);
				}
			}
			ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID(curSelectTopDNListRowData.DragonNestID);
			belowRequiredLevel = ((long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level) < (long)((ulong)expeditionDataByID.RequiredLevel));
			if (openLimitLocked || belowRequiredLevel)
			{
                XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("IS_LOCK"), "fece00");
				return false;
			}
			XDocuments.GetSpecificDocument<XTeamDocument>(XTeamDocument.uuID).SetAndMatch((int)this._doc.CurTopRuneDNExpID);
			return true;
		}

		/// <summary>
		/// Click handler for tabs locked by level. sp.ID carries the row Type set in SetupTabTpl.
		/// The tip quotes the expedition's RequiredLevel and name.
		/// </summary>
		private void OnTabLockClicked(IXUISprite sp)
		{
			TopDragonNestList.RowData topDNListRowData = this._doc.GetTopDNListRowData((int)sp.ID);
			if (topDNListRowData != null)
			{
				ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID(topDNListRowData.DragonNestID);
				if (expeditionDataByID != null)
				{
                    XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("UnlockByLevel", new object[]
					{
						expeditionDataByID.RequiredLevel.ToString(),
						expeditionDataByID.DNExpeditionName
					}), "fece00");
				}
			}
		}

		/// <summary>
		/// Click handler for tabs locked by OpenLimit kind 2. The limit value is used as a row type
		/// to find the prerequisite nest, and that nest's expedition name is shown. Other kinds
		/// only log a warning, and a row without OpenLimit does nothing.
		/// </summary>
		private void OnNestLockClicked(IXUISprite sp)
		{
			TopDragonNestList.RowData topDNListRowData = this._doc.GetTopDNListRowData((int)sp.ID);
			if (topDNListRowData != null)
			{
				int limitKind = 0;
				int index = 0;
				if (topDNListRowData.OpenLimit.bufferRef != null)
				{
					limitKind = (int)topDNListRowData.OpenLimit[0];
					index = (int)topDNListRowData.OpenLimit[1];
					if (limitKind == 2)
					{
						TopDragonNestList.RowData topDNListRowData2 = this._doc.GetTopDNListRowData(index);
						if (topDNListRowData2 != null)
						{
							string dNExpeditionName = this._expDoc.GetExpeditionDataByID(topDNListRowData2.DragonNestID).DNExpeditionName;
                            XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("UnlockByFinishPreStage", new object[]
							{
								dNExpeditionName
							}), "fece00");
						}
					}
					else
					{
						XSingleton<XDebug>.singleton.AddWarningLog("the openLimit key is: " + limitKind, null, null, null, null, null);
					}
				}
			}
		}

        /// <summary>
        /// Calls the base, then discards its result and returns null.
        /// </summary>
        public override int[] GetTitanBarItems()
        {
            base.GetTitanBarItems();
            return null;
        }

		/// <summary>
		/// Does nothing when the clicked type is already current. Otherwise it stores the new type
		/// and recomputes the expedition id before SetupDetailFrame reads them. It then moves the
		/// "BgSelected" highlight, returns the avatar pool and allocates a fresh one, rebuilds the
		/// detail panel and sends a rank query with the flag false.
		/// </summary>
		private void OnTabClicked(IXUISprite sp)
		{
			if (this._doc.CurrTopRuneDNType == (int)sp.ID)
			{
				return;
			}
			this._doc.CurrTopRuneDNType = (int)sp.ID;
			this._doc.SetCurTopRuneDNExpId();
			if (this.selectTabObj != null)
			{
				this.selectTabObj.transform.Find("BgSelected").gameObject.SetActive(false);
			}
			this.selectTabObj = sp.gameObject;
			if (this.selectTabObj != null)
			{
				this.selectTabObj.transform.Find("BgSelected").gameObject.SetActive(true);
			}
			this.DeleteAvatar();
			base.Alloc3DAvatarPool("ReddragonDlg");
			this.SetupDetailFrame();
			this._doc.SendQueryRankInfoTopRune(0u, false);
		}

        public override int sysid
		{
			get
			{
                return XFastEnumIntEqualityComparer<XSysDefine>.ToInt(XSysDefine.XSys_DragonNest_TopRune);
			}
		}

		/// <summary>
		/// Requests nest info for type 1 on every show and reopens rank requests, so the first rank
		/// click after showing sends a query.
		/// </summary>
		protected override void OnShow()
		{
			base.OnShow();
			this._doc.SendTopRuneDN(1, XDragonNestDocument.TopRuneReqOp.ReqInfo);
			this.needReqRank = true;
		}

		/// <summary>
		/// Returns pooled avatars, drops the boss dummy reference, unfreezes input and kills the
		/// throttle timer.
		/// </summary>
		protected override void OnHide()
		{
			base.OnHide();
			this.DeleteAvatar();
			this.m_Dummy = null;
			XSingleton<XInput>.singleton.Freezed = false;
            XSingleton<XTimerMgr>.singleton.KillTimer(this.time_token);
        }

        /// <summary>
        /// Besides the hide cleanup, it resets the timer token and the remembered unlocked tab, so
        /// a later load cannot auto-click a tab from an earlier build.
        /// </summary>
        protected override void OnUnload()
		{
			base.OnUnload();
            XSingleton<XTimerMgr>.singleton.KillTimer(time_token);
            time_token = 0;
            DeleteAvatar();
			m_Dummy = null;
			currCanFightTab = null;
		}

		/// <summary>
		/// Rebuilds the whole dialog. The detail panel is drawn right away from the document's
		/// current type, while the tabs are built over later frames and may then click another tab.
		/// Below the system open level no unlocked tab is expected, so the first list row's type is
		/// chosen before the detail panel is drawn.
		/// </summary>
		public void RefreshUI()
		{
			base.Alloc3DAvatarPool("ReddragonDlgNew");
            this.uiBehaviour.m_Title.SetText(XSingleton<XStringTable>.singleton.GetString("TopRuneDNTitle"));
			this.SetupTabFrame();
			if (XSingleton<XGameSysMgr>.singleton.GetSystemOpenLevel(XSysDefine.XSys_DragonNest_TopRune) > (long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level))
			{
				List<TopDragonNestList.RowData> topDNList = this._doc.GetTopRuneDNList();
				if (topDNList != null && topDNList.Count > 0)
				{
					this._doc.CurrTopRuneDNType = topDNList[0].Type;
					this._doc.SetCurTopRuneDNExpId();
				}
			}
			this.SetupDetailFrame();
			this._doc.SendQueryRankInfoTopRune(0u, false);
		}

		/// <summary>
		/// Snapshot of the nest rows read by the tab coroutine across frames.
		/// </summary>
		private List<TopDragonNestList.RowData> topDNList;

		/// <summary>
		/// Last unlocked tab sprite registered by SetupTabTpl; DoTabInit clicks it once all tabs
		/// exist.
		/// </summary>
		private IXUISprite currCanFightTab;

		/// <summary>
		/// Returns all tabs to the pool, then builds them in a coroutine run on the behaviour.
		/// </summary>
		private void SetupTabFrame()
		{
			this.topDNList = this._doc.GetTopRuneDNList();
			this.uiBehaviour.m_TabTplPool.ReturnAll(false);
            this.uiBehaviour.StartCoroutine(this.DoTabInit());
		}

		/// <summary>
		/// Builds one tab per frame. Rows whose expedition RequiredLevel is exactly 1000 get no
		/// tab. Positions use the row index, not the number of tabs shown, so a skipped row leaves
		/// a gap. Example: TplHeight 80, rows 0 and 2 shown: y offsets 0 and 160.
		/// </summary>
		private IEnumerator DoTabInit()
		{
			if (this.topDNList != null)
			{
				int i = 0;
				int count = this.topDNList.Count;
				while (i < count)
				{
					ExpeditionTable.RowData dn_data = this._expDoc.GetExpeditionDataByID(this.topDNList[i].DragonNestID);

					if (dn_data == null || dn_data.RequiredLevel != 1000)
					{
						GameObject obj = this.uiBehaviour.m_TabTplPool.FetchGameObject(false);
						this.SetupTabTpl(i, obj, this.topDNList[i]);
						obj.transform.localPosition = this.uiBehaviour.m_TabTplPool.TplPos - new Vector3(0f, (float)(i * this.uiBehaviour.m_TabTplPool.TplHeight));
						yield return null;
					}
					i++;
				}
			}
			// Waits one more frame after the last tab, then selects the remembered unlocked tab
			// and forces its highlight on.
			yield return null;
			if (this.currCanFightTab != null)
			{
				this.OnTabClicked(this.currCanFightTab);
				this.currCanFightTab.transform.Find("BgSelected").gameObject.SetActive(true);
			}
			yield break;
		}

		/// <summary>
		/// Names for the OpenLimit kinds that the code compares as raw ints: 1 is a level limit and
		/// 2 is a front-type pass limit.
		/// </summary>
		private enum OpenLimitState
		{
			LevelLimit = 1,
			FrontTypePassLimit
		}

		/// <summary>
		/// Works out the lock the same way the enter and donate buttons do and fills the normal and
		/// selected faces with the same name, icon and required level. It then picks the click
		/// handler: a level lock (OpenLimit kind 1 or RequiredLevel) gets OnTabLockClicked, kind 2
		/// gets OnNestLockClicked, and an unlocked tab gets OnTabClicked and is remembered in
		/// currCanFightTab.
		/// </summary>
		private void SetupTabTpl(int idnex, GameObject go, TopDragonNestList.RowData data)
		{
			bool openLimitLocked = false;
			int limitKind = 0;
			int limitValue = 0;
			if (data.OpenLimit.bufferRef != null)
			{
				limitKind = (int)data.OpenLimit[0];
				limitValue = (int)data.OpenLimit[1];
				if (limitKind != 1)
				{
					if (limitKind == 2)
					{
						openLimitLocked = !this._doc.IsPass(limitValue);
					}
				}
				else
				{
					openLimitLocked = ((long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level) < limitValue);
				}
			}
			ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID(data.DragonNestID);
			bool belowRequiredLevel = (long)((ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level) < (long)((ulong)expeditionDataByID.RequiredLevel);
			bool locked = openLimitLocked || belowRequiredLevel;
			Transform transform = go.transform.Find("BgNormal");
			go.transform.Find("BgSelected").gameObject.SetActive(false);
			transform.Find("Lock").gameObject.SetActive(locked);
			transform.gameObject.SetActive(true);
			IXUISprite tabSprite = go.GetComponent<IXUISprite>();
			IXUILabel nameLabel = transform.Find("Label").GetComponent<IXUILabel>();
			IXUILabel levelLabel = transform.Find("NUM").GetComponent<IXUILabel>();
			IXUISprite iconSprite = transform.Find("Icon").GetComponent<IXUISprite>();
			nameLabel.SetText(expeditionDataByID.DNExpeditionName);
			iconSprite.SetSprite(data.Icon, data.BossAtlas, false, false);
			levelLabel.SetText(expeditionDataByID.RequiredLevel.ToString());
			// Every handler reads the row type back from this ID.
			tabSprite.ID = (ulong)((long)data.Type);
			IXUILabel selectedLevelLabel = go.transform.Find("BgSelected/NUM").GetComponent<IXUILabel>();
			IXUILabel selectedNameLabel = go.transform.Find("BgSelected/Label").GetComponent<IXUILabel>();
			IXUISprite selectedIconSprite = go.transform.Find("BgSelected/Icon").GetComponent<IXUISprite>();
			selectedNameLabel.SetText(expeditionDataByID.DNExpeditionName);
			selectedLevelLabel.SetText(expeditionDataByID.RequiredLevel.ToString());
			selectedIconSprite.SetSprite(data.Icon, data.BossAtlas, false, false);
			if (locked)
			{
				if (openLimitLocked)
				{
					if (limitKind == 1)
					{
						tabSprite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnTabLockClicked));
					}
					else if (limitKind == 2)
					{
						tabSprite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnNestLockClicked));
					}
				}
				else if (belowRequiredLevel)
				{
					tabSprite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnTabLockClicked));
				}
			}
			else
			{
				tabSprite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnTabClicked));
				this.currCanFightTab = tabSprite;
			}
		}

		/// <summary>
		/// Returns early when either the expedition or the selected row is missing. With server
		/// strength, suggested power = DisplayPPT × strength × 0.01, e.g. 200000 × 120 × 0.01 =
		/// 240000; without it DisplayPPT is shown as is. Afterwards it refills the labels, rewards,
		/// boss model and progress and notifies the main interface document.
		/// </summary>
		private void SetupDetailFrame()
		{
			ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID((int)this._doc.CurTopRuneDNExpID);
			TopDragonNestList.RowData curSelectTopDNListRowData = this._doc.GetCurSelectTopDNListRowData();
			if (expeditionDataByID == null || curSelectTopDNListRowData == null)
			{
				return;
			}
			TopDragonNestInfo infoByType = this._doc.GetInfoByType(this._doc.CurrTopRuneDNType);
			if (infoByType != null && infoByType.strengthSpecified)
			{
				double suggestedPPT = (double)expeditionDataByID.DisplayPPT * infoByType.strength * 0.01;
				this.uiBehaviour.m_SugPPT.SetText(string.Format("[{0}]{1}[-]", (suggestedPPT <= XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_POWER_POINT_Basic)) ? this.m_PPTEnoughColor : this.m_PPTNotEnoughColor, suggestedPPT.ToString()));
			}
			else
			{
				this.uiBehaviour.m_SugPPT.SetText(string.Format("[{0}]{1}[-]", (expeditionDataByID.DisplayPPT <= XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_POWER_POINT_Basic)) ? this.m_PPTEnoughColor : this.m_PPTNotEnoughColor, expeditionDataByID.DisplayPPT.ToString()));
			}
			this.uiBehaviour.m_MyPPT.SetText(XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_POWER_POINT_Basic).ToString("0"));
			this.uiBehaviour.m_SugAttr.SetText(curSelectTopDNListRowData.SuggestAttr);
			this.uiBehaviour.m_SugMember.SetText(expeditionDataByID.PlayerNumber.ToString());
			this.uiBehaviour.m_NestName.SetText(expeditionDataByID.DNExpeditionName);
			this.SetupItemList();
			this.SetupBossStandNode();
			this._mainDoc.OnTopUIRefreshed(this);
			this.RefreshProgress();
		}

		/// <summary>
		/// Recomputes only the suggested-power label, with the same formula and colours as
		/// SetupDetailFrame, leaving the rest of the panel as it is.
		/// </summary>
		public void RefreshSugPPT()
		{
			ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID((int)this._doc.CurTopRuneDNExpID);
			TopDragonNestList.RowData curSelectTopDNListRowData = this._doc.GetCurSelectTopDNListRowData();
			if (expeditionDataByID == null || curSelectTopDNListRowData == null)
			{
				return;
			}
			TopDragonNestInfo infoByType = this._doc.GetInfoByType(this._doc.CurrTopRuneDNType);
			if (infoByType != null && infoByType.strengthSpecified)
			{
				double suggestedPPT = (double)expeditionDataByID.DisplayPPT * infoByType.strength * 0.01;
				this.uiBehaviour.m_SugPPT.SetText(string.Format("[{0}]{1}[-]", (suggestedPPT <= XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_POWER_POINT_Basic)) ? this.m_PPTEnoughColor : this.m_PPTNotEnoughColor, suggestedPPT.ToString()));
				return;
			}
			this.uiBehaviour.m_SugPPT.SetText(string.Format("[{0}]{1}[-]", (expeditionDataByID.DisplayPPT <= XSingleton<XAttributeMgr>.singleton.XPlayerData.GetAttr(XAttributeDefine.XAttr_POWER_POINT_Basic)) ? this.m_PPTEnoughColor : this.m_PPTNotEnoughColor, expeditionDataByID.DisplayPPT.ToString()));
		}

		/// <summary>
		/// Shows strength and weak progress for the current type; nothing is drawn when the
		/// document has no info for it. The target is the first column of the last Donate row. Bar
		/// width = floor(background width × donated / target), e.g. 400 × 30 / 120 = 100. The red
		/// point shows when the owned donate items cover the configured cost.
		/// </summary>
		public void RefreshProgress()
		{
			TopDragonNestInfo infoByType = this._doc.GetInfoByType(this._doc.CurrTopRuneDNType);
			if (infoByType != null)
			{
				this.uiBehaviour.m_CurDNStrengthLb.SetText(infoByType.strength.ToString());
				int donateCount = infoByType.donatecount;
                TopDragonNestList.RowData curSelectTopDNListRowData = this._doc.GetCurSelectTopDNListRowData();
				int lastDonateRow = curSelectTopDNListRowData.Donate.count - 1;
				int donateTarget = curSelectTopDNListRowData.Donate[lastDonateRow, 0];
				int maxweak = infoByType.maxweak;
                string progressText = XStringDefineProxy.GetString("topRuneProgress", new object[]
                {
                    maxweak,
                    donateCount,
                    donateTarget
                });
                uiBehaviour.m_weakLb.SetText(progressText);
				if (this.uiBehaviour.ProgressBarBg != null)
				{
					float progress = (float)donateCount / (float)donateTarget;
					int progressWidth = Mathf.FloorToInt((float)this.uiBehaviour.ProgressBarBg.spriteWidth * progress);
					this.uiBehaviour.ProgressBar1.spriteWidth = progressWidth;
				}
				int donateItemId = XSingleton<XGlobalConfig>.singleton.GetInt("TopDragonDonateItemID");
				// A configured item id of 0 falls back to item 1300.
				if (donateItemId == 0)
				{
					donateItemId = 1300;
				}
				ItemList.RowData itemConf = XBagDocument.GetItemConf(donateItemId);
				if (itemConf != null)
				{
					int donateCost = XSingleton<XGlobalConfig>.singleton.GetInt("TopRuneDNDonateCostNum");
					this.uiBehaviour.m_DonateCostLb.SetText("x" + donateCost);
					this.uiBehaviour.m_DonateCostIcon.SetSprite(itemConf.ItemIcon[0], itemConf.ItemAtlas[0], false, false);
					int ownedCount = (int)XSingleton<XGame>.singleton.Doc.XBagDoc.GetItemCount(donateItemId);
					this.uiBehaviour.weakBtnRedPoint.SetActive(ownedCount >= donateCost);
				}
			}
		}

		/// <summary>
		/// Lays reward icons in one row: the first rank-reward row's items, then the scene's
		/// first-pass drops after them. A rank reward with zero id or count is skipped, but its
		/// slot index is still used. Example: 3 rank rewards and 2 drops put the drops in slots 3
		/// and 4. Pooled items are fetched between FakeReturnAll and ActualReturnAll.
		/// </summary>
		private void SetupItemList()
		{
			TopDragonNestList.RowData curSelectTopDNListRowData = this._doc.GetCurSelectTopDNListRowData();
			if (curSelectTopDNListRowData == null)
			{
				return;
			}
			this.uiBehaviour.m_ItemTplPool.FakeReturnAll();
			int rankRewardCount = 0;
			List<TopDragonNestRankReward.RowData> rankRewards;
			if (XDragonNestDocument.topDNRankDic.TryGetValue(curSelectTopDNListRowData.Type, out rankRewards))
			{
				TopDragonNestRankReward.RowData topRankReward = rankRewards[0];
				int count = topRankReward.Reward.Count;
				rankRewardCount = count;
				for (int i = 0; i < count; i++)
				{
					int rewardItemId = (int)topRankReward.Reward[i, 0];
					int rewardItemCount = (int)topRankReward.Reward[i, 1];
					if (rewardItemId != 0 && rewardItemCount != 0)
					{
						GameObject gameObject = this.uiBehaviour.m_ItemTplPool.FetchGameObject(false);
                        XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(gameObject, rewardItemId, rewardItemCount, false);
						gameObject.transform.localPosition = new Vector3(this.uiBehaviour.m_ItemTplPool.TplPos.x + (float)i * this.uiBehaviour.m_ItemTplPool.TplWidth, this.uiBehaviour.m_ItemTplPool.TplPos.y);
						IXUISprite rewardIcon = gameObject.transform.Find("Icon").GetComponent<IXUISprite>();
						rewardIcon.ID = (ulong)((long)rewardItemId);
						rewardIcon.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnShowTips));
					}
				}
			}
			SceneTable.RowData sceneData = XSingleton<XSceneMgr>.singleton.GetSceneData(curSelectTopDNListRowData.DragonNestID);
			if (sceneData != null && sceneData.FirstDownDrop != null)
			{
				List<DropList.RowData> firstPassDrops = new List<DropList.RowData>();
				// TryGetDropConf takes a uint array, so the scene's drop ids are copied into one.
				uint[] dropIds = new uint[sceneData.FirstDownDrop.Length];
				for (int j = 0; j < dropIds.Length; j++)
				{
					dropIds[j] = (uint)sceneData.FirstDownDrop[j];
				}
				XBagDocument.TryGetDropConf(dropIds, ref firstPassDrops);
				int dropIndex = 0;
				while (dropIndex < firstPassDrops.Count)
				{
					int itemID = firstPassDrops[dropIndex].ItemID;
					int itemCount = firstPassDrops[dropIndex].ItemCount;
					GameObject dropItem = this.uiBehaviour.m_ItemTplPool.FetchGameObject(false);
                    XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(dropItem, itemID, itemCount, false);
					int slot = rankRewardCount + dropIndex;
					dropItem.transform.localPosition = new Vector3(this.uiBehaviour.m_ItemTplPool.TplPos.x + (float)slot * this.uiBehaviour.m_ItemTplPool.TplWidth, this.uiBehaviour.m_ItemTplPool.TplPos.y);
					IXUISprite dropIcon = dropItem.transform.Find("Icon").GetComponent<IXUISprite>();
					dropIcon.ID = (ulong)((long)itemID);
					dropIcon.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnShowTips));
					dropIndex++;
				}
			}
			this.uiBehaviour.m_ItemTplPool.ActualReturnAll(false);
		}

		/// <summary>
		/// The sprite ID holds the item id; a fresh item is built from it for the tooltip.
		/// </summary>
		private void OnShowTips(IXUISprite spr)
		{
			XItem xitem = XBagDocument.MakeXItem((int)spr.ID, false);
            XSingleton<UiUtility>.singleton.ShowTooltipDialogWithSearchingCompare(xitem, spr, false, 0u, false);
		}
		
		/// <summary>
		/// Shows the selected row's DragonNestAvatar at the boss position, or nothing when the
		/// expedition or row lookup fails.
		/// </summary>
		private void SetupBossStandNode()
		{
			ExpeditionTable.RowData expeditionDataByID = this._expDoc.GetExpeditionDataByID((int)this._doc.CurTopRuneDNExpID);
			TopDragonNestList.RowData curSelectTopDNListRowData = this._doc.GetCurSelectTopDNListRowData();
			if (expeditionDataByID == null || curSelectTopDNListRowData == null)
			{
				return;
			}
			uint bossID = curSelectTopDNListRowData.DragonNestAvatar;
			this.CreateAvatar(this.uiBehaviour.m_BossPostion, bossID);
		}

		/// <summary>
		/// Resolves the boss id to its statistics row, then to the presentation row through
		/// PresentID. It creates or reuses m_Dummy, then resets its local position and rotation and
		/// scales it uniformly by UIAvatarScale.
		/// </summary>
		private void CreateAvatar(IUIDummy snapShot, uint bossID)
		{
            XEntityStatistics.RowData bossStatistics = XSingleton<XEntityMgr>.singleton.EntityStatistics.GetByID(bossID);
			XEntityPresentation.RowData bossPresentation = XSingleton<XEntityMgr>.singleton.EntityInfo.GetByPresentID(bossStatistics.PresentID);
            this.m_Dummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonEntityDummy(this.m_dummPool, bossStatistics.PresentID, snapShot, this.m_Dummy, 1f);
			this.m_Dummy.Scale = bossPresentation.UIAvatarScale;
			this.m_Dummy.EngineObject.SetLocalPRS(Vector3.zero, true, Quaternion.identity, true, Vector3.one * this.m_Dummy.Scale, true);
		}

		/// <summary>
		/// m_Dummy is not set to null here; OnHide and OnUnload do that.
		/// </summary>
		private void DeleteAvatar()
		{
			base.Return3DAvatarPool();
			this.m_AvatarDummys.Clear();
		}

		/// <summary>
		/// Opens the rank panel and redraws it from RankListData, placing each row 83 units below
		/// the previous one. Ranks are 0-based: 0 to 2 use sprites N1 to N3, and higher ranks show
		/// "No." plus rank + 1, so rank 5 shows "No.6". Role names fill the "Labs" children named
		/// "0", "1" and so on, and children without a name are hidden.
		/// </summary>
		public void RefreshRankView()
		{
			if (!this.uiBehaviour.PassRankObj.activeInHierarchy)
			{
				this.uiBehaviour.PassRankObj.SetActive(true);
			}
			this.uiBehaviour.m_itemRankPool.ReturnAll(true);
			this.uiBehaviour.PanelScrollview.ResetPosition();
			bool active = this._doc.RankListData == null || this._doc.RankListData.Count <= 0;
			this.uiBehaviour.RankEmptyTips.SetActive(active);
			if (this._doc.RankListData != null)
			{
				for (int i = 0; i < this._doc.RankListData.Count; i++)
				{
					GameObject gameObject = this.uiBehaviour.m_itemRankPool.FetchGameObject(false);
					gameObject.transform.localScale = Vector3.one;
					gameObject.transform.localPosition = new Vector3(0f, -83f * (float)i, 0f);
					RankData rankData = this._doc.RankListData[i];
					IXUISprite rankSprite = gameObject.transform.Find("RankImage").GetComponent<IXUISprite>();
					IXUILabel rankLabel = gameObject.transform.Find("Rank").GetComponent<IXUILabel>();
					if (rankSprite != null && rankLabel != null)
					{
						rankSprite.SetVisible(true);
						rankLabel.SetVisible(false);
						uint rank = rankData.Rank;
						switch (rank)
						{
						case 0u:
							rankSprite.SetSprite("N1");
							break;
						case 1u:
							rankSprite.SetSprite("N2");
							break;
						case 2u:
							rankSprite.SetSprite("N3");
							break;
						default:
							rankSprite.SetVisible(false);
							rankLabel.SetVisible(true);
							string rankText = string.Format("No.{0}", rankData.Rank + 1u);
							rankLabel.SetText(rankText.ToString());
							break;
						}
					}
					int childCount = gameObject.transform.Find("Labs").childCount;
					for (int j = 0; j < childCount; j++)
					{
						GameObject roleNameObj = gameObject.transform.Find("Labs/" + j).gameObject;
						if (j < rankData.RoleNames.Count)
						{
							roleNameObj.SetActive(true);
							IXUILabelSymbol roleNameLabel = roleNameObj.GetComponent<IXUILabelSymbol>();
							if (roleNameLabel != null)
							{
								roleNameLabel.InputText = rankData.RoleNames[j];
							}
						}
						else
						{
							roleNameObj.SetActive(false);
						}
					}
					string timeText = XSingleton<UiUtility>.singleton.TimeFormatSince1970((int)rankData.time, XStringDefineProxy.GetString("TimeFormate"), true);
					IXUILabel timeLabel = gameObject.transform.Find("Time").GetComponent<IXUILabel>();
					if (timeLabel != null)
					{
						// The formatted time string may hold a literal "/n", which is turned into
						// a real line break.
						timeLabel.SetText(timeText.Replace("/n", "\n"));
					}
					GameObject rewardItem = gameObject.transform.Find("Item").gameObject;
					List<TopDragonNestRankReward.RowData> rankRewards;
					// Shows the reward of the first reward row whose [min, max] range holds the
					// 1-based rank. The item is hidden when no range matches, and left untouched
					// when this type has no reward list.
					if (XDragonNestDocument.topDNRankDic.TryGetValue(this._doc.CurrTopRuneDNType, out rankRewards))
					{
						if (!rewardItem.activeSelf)
						{
							rewardItem.SetActive(true);
						}
						bool rewardFound = false;
						for (int k = 0; k < rankRewards.Count; k++)
						{
							TopDragonNestRankReward.RowData rankReward = rankRewards[k];
							int minRank = rankReward.Rank[0];
							int maxRank = rankReward.Rank[1];
							// Converts to 1-based: Rank 0 becomes 1 and matches a row whose Rank
							// is {1, 1}.
							uint rankNumber = rankData.Rank + 1u;
							if ((long)rankNumber >= (long)minRank && (long)rankNumber <= (long)maxRank)
							{
								rewardFound = true;
								int rewardItemId = (int)rankReward.Reward[0, 0];
								int rewardItemCount = (int)rankReward.Reward[0, 1];
								if (XBagDocument.GetItemConf(rewardItemId) == null)
								{
									break;
								}
                                XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(rewardItem, rewardItemId, rewardItemCount, false);
								IXUISprite rewardIcon = rewardItem.transform.Find("Icon").GetComponent<IXUISprite>();
								if (rewardIcon == null)
								{
									break;
								}
								rewardIcon.ID = (ulong)((long)rewardItemId);
                                rewardIcon.RegisterSpriteClickEventHandler(delegate(IXUISprite spr)
								{
                                    XSingleton<UiUtility>.singleton.ShowDetailTooltip((int)spr.ID, spr.gameObject);
								});
								break;
							}
						}
						if (!rewardFound)
						{
							rewardItem.SetActive(false);
						}
					}
				}
			}
		}

		/// <summary>
		/// The box sprite's ID holds the hero's uID, which is sent in the character menu request.
		/// </summary>
		private void OnClickavata(IXUISprite sp)
		{
			if (sp == null)
			{
				return;
			}
			XCharacterCommonMenuDocument.ReqCharacterMenuInfo(sp.ID, false);
		}

		/// <summary>
		/// Steps the first-pass view one nest type down and requests that type's record if a row
		/// exists. The first press starts from the current type minus 1, later presses decrement
		/// cacheType. Example: from type 3, presses give 2 and then 1, and at 1 the left arrow
		/// hides and the right arrow shows.
		/// </summary>
		private void OnLeftSprClicked(IXUISprite sp)
		{
			int nestType = 0;
			if (this.cacheType == 0)
			{
				nestType = this._doc.CurrTopRuneDNType - 1;
				this.cacheType = nestType;
			}
			else
			{
				this.cacheType--;
				nestType = this.cacheType;
			}
			if (nestType == 1)
			{
				this.uiBehaviour.leftSpr.SetVisible(false);
				this.uiBehaviour.rightSpr.SetVisible(true);
			}
			if (!this.uiBehaviour.rightSpr.IsVisible())
			{
				this.uiBehaviour.rightSpr.SetVisible(true);
			}
			if (this._doc.GetTopDNListRowData(nestType) == null)
			{
				return;
			}
			this._doc.SendTopRuneDN(nestType, XDragonNestDocument.TopRuneReqOp.TopFirstPass);
		}

		/// <summary>
		/// Steps one nest type up the same way. Once the type reaches the static topDNList count,
		/// the right arrow hides. Example: with 4 rows, from type 3 one press gives 4 and hides the
		/// right arrow.
		/// </summary>
		private void OnRightSprClicked(IXUISprite sp)
		{
			int nestType = 0;
			if (this.cacheType == 0)
			{
				nestType = this._doc.CurrTopRuneDNType + 1;
				this.cacheType = nestType;
			}
			else
			{
				this.cacheType++;
				nestType = this.cacheType;
			}
			if (XDragonNestDocument.topDNList != null && nestType >= XDragonNestDocument.topDNList.Count)
			{
				this.uiBehaviour.leftSpr.SetVisible(true);
				this.uiBehaviour.rightSpr.SetVisible(false);
			}
			if (!this.uiBehaviour.leftSpr.IsVisible())
			{
				this.uiBehaviour.leftSpr.SetVisible(true);
			}
			if (this._doc.GetTopDNListRowData(nestType) == null)
			{
				return;
			}
			this._doc.SendTopRuneDN(nestType, XDragonNestDocument.TopRuneReqOp.TopFirstPass);
		}

		/// <summary>
		/// Opens the first-pass panel and requests the current type's record; the arrows keep
		/// stepping from cacheType.
		/// </summary>
		private void OpenFirstPassPanel(IXUISprite sp)
		{
			if (!this.uiBehaviour.FirstPassObj.activeInHierarchy)
			{
				this.uiBehaviour.FirstPassObj.SetActive(true);
			}
			this._doc.SendTopRuneDN(this._doc.CurrTopRuneDNType, XDragonNestDocument.TopRuneReqOp.TopFirstPass);
		}

		private void CloseFirstPassRankObj(IXUISprite sp)
		{
			if (this.uiBehaviour.FirstPassObj.activeInHierarchy)
			{
				this.uiBehaviour.FirstPassObj.SetActive(false);
			}
		}

		/// <summary>
		/// Fills the first-pass team from heroInfos; an empty or null list shows the empty state
		/// instead. Up to 4 heroes use the four-slot layout and 5 or 6 use the six-slot one; more
		/// than 6 returns after the title. A single hero moves its anchor to x = 90. The profession
		/// id is unitType % 10, e.g. 23 gives 3.
		/// </summary>
		public void FillAvata()
		{
			if (this._doc.heroInfos == null || this._doc.heroInfos.Count == 0)
			{
				this.SetDefault();
				return;
			}
			this.FillTopLab();
			List<GameObject> positions = null;
			this.uiBehaviour.emptyLb.SetVisible(false);
			if (this._doc.heroInfos.Count <= 4)
			{
				this.uiBehaviour.m_fourPos.SetActive(true);
				this.uiBehaviour.m_sixPos.SetActive(false);
				positions = this.uiBehaviour.m_fourList;
			}
			else if (this._doc.heroInfos.Count <= 6)
			{
				this.uiBehaviour.m_fourPos.SetActive(false);
				this.uiBehaviour.m_sixPos.SetActive(true);
				positions = this.uiBehaviour.m_sixList;
			}
			if (positions == null)
			{
				return;
			}
			this.uiBehaviour.m_ItemPool.ReturnAll(false);
			for (int i = 0; i < this._doc.heroInfos.Count; i++)
			{
				UnitAppearance unitAppearance = this._doc.heroInfos[i];
				GameObject gameObject = this.uiBehaviour.m_ItemPool.FetchGameObject(false);
				gameObject.transform.parent = positions[i].transform;
				if (this._doc.heroInfos.Count == 1)
				{
					positions[i].transform.localPosition = new Vector3(90f, 0f, 0f);
				}
				gameObject.transform.localScale = Vector3.one;
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.Find("Name/Lab").GetComponent<IXUILabel>().SetText(unitAppearance.unitName);
				IXUISprite sprite = gameObject.transform.Find("Name/Icon").GetComponent<IXUISprite>();
				ProfSkillTable.RowData profSkill = XSingleton<XProfessionSkillMgr>.singleton.GetByProfID((int)(unitAppearance.unitType % 10u));
				if (profSkill != null)
				{
					sprite.SetSprite(profSkill.ProfIcon, profSkill.ProIconAtlas, false, false);
				}
				gameObject.transform.Find("GuildName/Lab").GetComponent<IXUILabel>().SetText((unitAppearance.outlook != null && unitAppearance.outlook.guild != null) ? unitAppearance.outlook.guild.name : string.Empty);
				sprite = gameObject.transform.Find("GuildName/Icon").GetComponent<IXUISprite>();
				sprite.SetSprite((unitAppearance.outlook != null && unitAppearance.outlook.guild != null) ? XSingleton<XCommon>.singleton.StringCombine("ghicon_", unitAppearance.outlook.guild.icon.ToString()) : string.Empty);
				this.uiBehaviour.m_Snapshots[i] = gameObject.transform.Find("Snapshot").GetComponent<IUIDummy>();
				sprite = gameObject.transform.Find("Box").GetComponent<IXUISprite>();
				sprite.ID = unitAppearance.uID;
				sprite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnClickavata));
			}
			// Clears the unused snapshot slots so RefreshAvataData skips them.
			for (int j = this._doc.heroInfos.Count; j < this.uiBehaviour.m_Snapshots.Length; j++)
			{
				this.uiBehaviour.m_Snapshots[j] = null;
			}
			this.RefreshAvataData();
		}

		/// <summary>
		/// Clears the title, hides both layouts and shows the empty label.
		/// </summary>
		private void SetDefault()
		{
			this.uiBehaviour.firstPassTeamTitleLb.SetText(string.Empty);
			this.uiBehaviour.m_fourPos.SetActive(false);
			this.uiBehaviour.m_sixPos.SetActive(false);
			this.uiBehaviour.emptyLb.SetVisible(true);
		}

		/// <summary>
		/// Title is the first rank row's time, formatted with "FirstPassTeamTime", followed by the
		/// nest name label's current text; with no rank rows the title is left as it was.
		/// </summary>
		private void FillTopLab()
		{
			if (this._doc.RankListData != null && this._doc.RankListData.Count > 0)
			{
				uint time = this._doc.RankListData[0].time;
				string text = XSingleton<UiUtility>.singleton.TimeFormatSince1970((int)time, XStringDefineProxy.GetString("FirstPassTeamTime"), true);
                text = XSingleton<XCommon>.singleton.StringCombine(text, this.uiBehaviour.m_NestName.GetText());
				this.uiBehaviour.firstPassTeamTitleLb.SetText(text);
			}
		}

		/// <summary>
		/// Creates or reuses a role dummy for each hero that has a snapshot, up to
		/// FirstPassDocument.MaxAvata.
		/// </summary>
		private void RefreshAvataData()
		{
			for (int i = 0; i < this._doc.heroInfos.Count && i < FirstPassDocument.MaxAvata; i++)
			{
				if (this.uiBehaviour.m_Snapshots[i] != null)
				{
                    this.uiBehaviour.m_dummys[i] = XSingleton<X3DAvatarMgr>.singleton.CreateCommonRoleDummy(this.m_dummPool, this._doc.heroInfos[i], this.uiBehaviour.m_Snapshots[i], this.uiBehaviour.m_dummys[i]);
				}
			}
		}
    }
}
