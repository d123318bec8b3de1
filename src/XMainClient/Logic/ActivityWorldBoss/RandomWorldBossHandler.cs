/*
 * Drives the random world boss panel. It shows the boss, its open hours, a countdown, drop
 * rewards, a damage or guild ranking and a per-rank reward list. Init finds the widgets and
 * registers the handler on XWorldBossDocument as RandWorldBossHandler, so the document can call
 * ShowCurrBoss, SetLeftTime, RefreshRankList and SetMyRankFrame. OnShow fills the drop and award
 * lists, then runs ShowLocaViewBoss, which picks the rank types and asks the document for the boss
 * state of the current scene. The countdown timer and the stored boss HP decide what the hint says
 * and whether the battle button lets the player in. m_CurrRankType decides which document list
 * every rank method reads.
 */
using UnityEngine;
using System.Collections.Generic;
using XUtliPoolLib;
using TALNEVEX;
using UILib;
using XMainClient.UI;

namespace XMainClient
{
    /// <summary>
    /// A subpanel handler whose fields Init fills from fixed child paths, so those paths must match
    /// the prefab layout.
    /// </summary>
    internal class RandomWorldBossHandler : DlgHandlerBase
    {
        private XWorldBossDocument _Doc = null;

        /// <summary>
        /// Counts down the seconds until the fight opens. While LeftTime is above zero,
        /// OnGoBattleClick refuses to enter. OnUnload sets it to null, which is why OnUpdate checks
        /// for null.
        /// </summary>
        private XElapseTimer m_LeftTime = new XElapseTimer();

        private IXUILabel    m_Time;
        private IXUILabel    m_Title;

        private IXUILabel    m_LeftTimeLabel;
        private IXUILabel    m_LeftTimeHint;

        private IXUIButton   m_GoBattle;
        private IXUIButton   m_AwardDetail;
        private IXUIButton   m_RankDetail;

        private IXUITexture  m_BossTexture;

        private IXUIList     m_DropAward;

        /// <summary>
        /// Built when the field is created from the game UI tool singleton, and configured later in
        /// Init with the drop item template.
        /// </summary>
        private XUIPool     m_DropAwardPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

        public IXUIWrapContent m_WrapContent;
        public IXUIScrollView m_ScrollView;

        public GameObject m_RankPanel;
        public IXUILabel m_RankPanel_EmptyRank;
        public IXUIButton m_BtnRankPanelClose;
        public IXUICheckBox m_GuildRankTab;// 公会伤害
        public IXUICheckBox m_DamageRankTab;// 玩家伤害
        /// <summary>
        /// Set from the ID of whichever rank tab was last checked. IsGuildRankType compares it so
        /// RefreshRankList, SetMyRankFrame and the row callback all read the same document list.
        /// </summary>
        private TALNEVEX.RankeType m_CurrRankType;

        public GameObject m_RewardPanel;
        public IXUIButton m_BtnRewardPanelClose;
        public IXUIWrapContent m_AwardWrapContent;
        public IXUIScrollView m_AwardScrollView;
        public IXUILabel m_AwardTip;

        private uint m_CurrBossID = 0;
        /// <summary>
        /// Set by ShowCurrBoss. The index picks the damage rank type in ShowLocaViewBoss, the scene
        /// ID is used for the state request and for scene entry, and the enemy ID picks the title
        /// and texture.
        /// </summary>
        private uint m_CurrIndexTab = 0;
        private uint m_CurrSceneID = 0;
        private uint m_CurrEnemyID = 0;

        /// <summary>
        /// Last boss HP passed to UpdateLeftTimeState. Zero makes the battle button show the
        /// boss-dead tip, and the hint shows the boss-died text.
        /// </summary>
        private uint mBossHp = 0;

        protected override void Init()
        {
            base.Init();
            m_Time = transform.Find("LeftTime/sk").GetComponent<IXUILabel>();
            m_Title = transform.Find("LeftTime/12").GetComponent<IXUILabel>();
            m_LeftTimeLabel = transform.Find("LeftTime/Value").GetComponent<IXUILabel>();
            m_LeftTimeHint = transform.Find("LeftTime/Over").GetComponent<IXUILabel>();
            m_GoBattle = transform.Find("GoBattle").GetComponent<IXUIButton>();
            m_AwardDetail = transform.Find("AwardDetail").GetComponent<IXUIButton>();
            m_RankDetail = transform.Find("RankDetail").GetComponent<IXUIButton>();
            m_BossTexture = transform.Find("BossTexture").GetComponent<IXUITexture>();

            m_DropAward = transform.Find("DropFrame/Grid").GetComponent<IXUIList>();
            Transform dropTpl = m_DropAward.gameObject.transform.Find("ItemTpl");
            // The pool clones the ItemTpl template. CreateDropAward moves each fetched clone under
            // the grid.
            m_DropAwardPool.SetupPool(dropTpl.parent.parent.gameObject, dropTpl.gameObject, 6, false);

            Transform scrollView = transform.Find("RankPanel/ScrollView");
            m_ScrollView = scrollView.GetComponent<IXUIScrollView>();
            Transform wrap = scrollView.Find("WrapContent");
            m_WrapContent = wrap.GetComponent<IXUIWrapContent>();
            m_RankPanel = transform.Find("RankPanel").gameObject;
            m_RankPanel_EmptyRank = transform.Find("RankPanel/EmptyRank").GetComponent<IXUILabel>();
            GameObject rankFrame = m_RankPanel.transform.Find("Rank").gameObject;
            GameObject myRankFrame = m_RankPanel.transform.Find("OutOfRange").gameObject;
            // Both rank frames and the empty label start hidden; SetMyRankFrame and
            // RefreshRankList turn them on once rank data is present.
            rankFrame.gameObject.SetActive(false);
            myRankFrame.gameObject.SetActive(false);
            m_RankPanel_EmptyRank.gameObject.SetActive(false);
            m_BtnRankPanelClose = m_RankPanel.transform.Find("Close").GetComponent<IXUIButton>();
            m_GuildRankTab = m_RankPanel.transform.Find("TabTpl/ToggleGuild").GetComponent<IXUICheckBox>();
            m_DamageRankTab = m_RankPanel.transform.Find("TabTpl/ToggleFriend").GetComponent<IXUICheckBox>();

            m_RewardPanel = transform.Find("RewardDlg").gameObject;
            m_BtnRewardPanelClose = transform.Find("RewardDlg/Bg/Close").GetComponent<IXUIButton>();
            m_AwardScrollView = transform.Find("RewardDlg/Bg/Bg/ScrollView").GetComponent<IXUIScrollView>();
            m_AwardWrapContent = m_AwardScrollView.gameObject.transform.Find("AwardList").GetComponent<IXUIWrapContent>();
            m_AwardTip = transform.Find("RewardDlg/Bg/Bg/Tip").GetComponent<IXUILabel>();

            // Clears the countdown text so nothing stale shows before OnUpdate writes the first
            // formatted time.
            m_LeftTimeLabel.SetText("");

            _Doc = XDocuments.GetSpecificDocument<XWorldBossDocument>(XWorldBossDocument.uuID);
            // Lets the document call back into this handler. OnUnload sets it back to null so the
            // document does not keep a handler that has been unloaded.
            _Doc.RandWorldBossHandler = this;
            
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
            m_GoBattle.RegisterClickEventHandler(OnGoBattleClick);
            // Both tabs share one handler; the checkbox ID, assigned in OnRankViewShowClick, tells
            // it which rank type to request.
            m_DamageRankTab.RegisterOnCheckEventHandler(OnRankTabClicked);
            m_GuildRankTab.RegisterOnCheckEventHandler(OnRankTabClicked);
            m_RankDetail.RegisterClickEventHandler(OnRankViewShowClick);
            m_AwardDetail.RegisterClickEventHandler(OnRewardClick);
            m_BtnRewardPanelClose.RegisterClickEventHandler(OnRewardClose);
            m_BtnRankPanelClose.RegisterClickEventHandler(OnRankClose);
            m_WrapContent.RegisterItemUpdateEventHandler(DamageRankWrapContentItemUpdated);
            m_AwardWrapContent.RegisterItemUpdateEventHandler(AwardWrapContentItemUpdated);
        }

        /// <summary>
        /// The sub-dialogs and the countdown widgets are reset first. The lists are filled next.
        /// ShowLocaViewBoss runs last, because it sends the state request.
        /// </summary>
        protected override void OnShow()
        {
            base.OnShow();
            m_RankPanel.SetActive(false);
            m_RewardPanel.SetActive(false);
            // Countdown and hint stay hidden until SetLeftTime supplies a time and boss HP.
            m_LeftTimeLabel.SetVisible(false);
            m_LeftTimeHint.gameObject.SetActive(false);
            m_AwardTip.SetText(XStringDefineProxy.GetString("WORLDBOSS_AWARD_TIP"));
            ShowDropList();
            InitAwardPanelInfo();
            ShowLocaViewBoss();
        }

        /// <summary>
        /// Ticks the countdown each frame. Once it reaches zero, UpdateLeftTimeState runs every
        /// frame with the stored HP so the hint stays correct. Otherwise the seconds are truncated
        /// to int before formatting, so 90.7 seconds shows as 90.
        /// </summary>
        public override void OnUpdate()
        {
            base.OnUpdate();
            if(null != m_LeftTime)
            {
                m_LeftTime.Update();
                if (m_LeftTime.LeftTime <= 0.0f)
                {
                    UpdateLeftTimeState(0.0f, mBossHp);
                }
                else
                {
                    m_LeftTimeLabel.SetText(string.Format(XStringDefineProxy.GetString("RANDOMWORLDBOSSTIMETIPS"), XSingleton<UiUtility>.singleton.TimeFormatString((int)m_LeftTime.LeftTime, 2, 3, 4, false, true)));
                }
            }
        }

        protected override void OnHide()
        {
            base.OnHide();
        }

        public override void OnUnload()
        {
            // Clearing the timer before base.OnUnload stops any later OnUpdate from ticking it.
            m_LeftTime = null;
            _Doc.RandWorldBossHandler = null;
            base.OnUnload();
        }

        /// <summary>
        /// Stores the boss selection. When the handler is hidden it only makes it visible and
        /// returns, without calling ShowLocaViewBoss here. When it is already visible, it refreshes
        /// the boss view directly.
        /// </summary>
        public void ShowCurrBoss(uint BossID, uint index, uint enemyid,  uint sceneid = 2200u)
        {
            m_CurrIndexTab = index;
            m_CurrSceneID = sceneid;
            m_CurrBossID = BossID;
            m_CurrEnemyID = enemyid;
            if (!IsVisible())
            {
                SetVisible(true);
                return;
            }
           
            ShowLocaViewBoss();
        }

        public void ShowServerDataView()
        {
        }

        public void ShowLocaViewBoss()
        {
            // The enemy ID selects both the statistics row used for the title and the texture path
            // from the document.
            XEntityStatistics.RowData entityInfo = XSingleton<XEntityMgr>.singleton.EntityStatistics.GetByID(m_CurrEnemyID);
            m_Title.SetText(entityInfo.Name == null ? "" : entityInfo.Name);
            string texture = _Doc.GetRandWorldBossTexture(m_CurrEnemyID);
            m_BossTexture.SetTexturePath(texture);

            int startTime = 0, endTime = 0;
            _Doc.GetWorldBossTime(ref startTime, ref endTime);

            // The document gives times as hour*100+minute integers. For example, 930 becomes "09"
            // and "30", giving "09:30", and 2015 gives "20:15".
            string startTimeString = string.Format("{0}:{1}", (startTime / 100).ToString("D2"), (startTime % 100).ToString("D2"));
            string endTimeString = string.Format("{0}:{1}", (endTime / 100).ToString("D2"), (endTime % 100).ToString("D2"));
            m_Time.SetText(string.Format(XStringDefineProxy.GetString("WORLDBOSS_OPEN_TIME"), startTimeString, endTimeString));

            // Tabs 0, 1 and 2 share the guild and guild role rank types and differ only in the
            // damage rank type. Any other index leaves the document's previous rank types
            // unchanged.
            switch (m_CurrIndexTab)
            {
                case 0:
                    {
                        _Doc.GuildRankType  = RankeType.WorldBossGuildRank;
                        _Doc.DamageRankType = RankeType.WorldBossDamageRank1;
                        _Doc.GuildSoleRankType = RankeType.WorldBossGuildRoleRank;
                        break;
                    }
                case 1:
                    {
                        _Doc.GuildRankType  = RankeType.WorldBossGuildRank;
                        _Doc.DamageRankType = RankeType.WorldBossDamageRank2;
                        _Doc.GuildSoleRankType = RankeType.WorldBossGuildRoleRank;
                        break;
                    }
                case 2:
                    {
                        _Doc.GuildRankType  = RankeType.WorldBossGuildRank;
                        _Doc.DamageRankType = RankeType.WorldBossDamageRank3;
                        _Doc.GuildSoleRankType = RankeType.WorldBossGuildRoleRank;
                        break;
                    }
            }
            // Asks the document for the boss state of the current scene, using the scene ID stored
            // by ShowCurrBoss or the value left from earlier.
            _Doc.ReqWorldBossStateBySceneId(0, m_CurrSceneID);
        }

        /// <summary>
        /// 掉落列表
        /// </summary>
        public void ShowDropList()
        {
            // The reward row is chosen by player level. When no row matches, the method returns
            // before touching the pool, so the previously shown items remain.
            WorldBossRewardTable.RowData rewardTable = _Doc.GetDropReward(XSingleton<XAttributeMgr>.singleton.XPlayerData.Level);
            if (rewardTable == null)
                return;
            // FakeReturnAll before the fetches and ActualReturnAll after them bracket the refill,
            // so the two calls must stay paired around the CreateDropAward loop.
            m_DropAwardPool.FakeReturnAll();
            List<DropList.RowData> dropList = new List<DropList.RowData>();
            XBagDocument.TryGetDropConfLimitByLevel(rewardTable.ShowReward, ref dropList);
            
            for (int i = 0; i < dropList.Count; i++)
            {
                CreateDropAward(dropList[i].ItemID, false);
            }

            //公会奖励
            List<GuildAuctReward.RowData> guildReward = XDocuments.GetSpecificDocument<AuctionHouseDocument>(AuctionHouseDocument.uuID).GetGuildAuctReward(AuctionActType.WorldBoss);
            // Only the first guild auction reward row is used. Its items are added after the
            // personal drops and are tagged with the guild flag text.
            if (guildReward.Count > 0)
            {
                uint[] itemList = guildReward[0].RewardShow;
                if (itemList != null)
                {
                    for (int i = 0; i < itemList.Length; i++)
                    {
                        CreateDropAward((int)itemList[i], true);
                    }
                }
            }

            m_DropAwardPool.ActualReturnAll();
            m_DropAward.Refresh();
        }

        /// <summary>
        /// Draws the item with count 0 and stores the item ID in the icon sprite's ID, so the
        /// shared OnItemClick handler can tell which item was tapped.
        /// </summary>
        private void CreateDropAward(int itemID, bool bGuild)
        {
            GameObject dropItem = m_DropAwardPool.FetchGameObject();
            dropItem.transform.parent = m_DropAward.gameObject.transform;

            GameObject flagDrop = dropItem.transform.Find("Flag").gameObject;
            flagDrop.GetComponent<IXUILabel>().SetText(bGuild ? XStringDefineProxy.GetString("GUILDBOSS_ICON_FLAG") : XStringDefineProxy.GetString("WORLDBOSS_ICON_FLAG"));
            XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(dropItem, itemID, 0, false);
            IXUISprite iconSprite = dropItem.transform.Find("Icon").GetComponent<IXUISprite>();
            iconSprite.ID = (ulong)itemID;
            iconSprite.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
        }

        /// <summary>
        /// Checks run in a fixed order. If the countdown is still running, the not-open tip shows.
        /// If the stored HP is zero, the boss-dead tip shows. If the system is not open, a tip
        /// shows its open level. Otherwise, a request to enter the stored scene is sent.
        /// </summary>
        private bool OnGoBattleClick(IXUIButton btn)
        {
            if (m_LeftTime.LeftTime > 0.0f)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("WORLDBOSS_CHANGGLE_NOTOPEN"), "fece00");
                return false;
            }

            if(mBossHp <= 0)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("WORLDBOSS_CHANGGLE_DEAD"), "fece00");
                return false;
            }
            //世界BOSS
            bool systemIsOpen = XSingleton<XGameSysMgr>.singleton.IsSystemOpened(XSysDefine.XSys_Activity_WorldBoss);
            if (systemIsOpen)
            {
                // Passes this method and the button as a callback. When the team check returns
                // true, the scene entry request is skipped here.
                if (XTeamDocument.GoSingleBattleBeforeNeed(OnGoBattleClick, btn))
                    return true;
               
                _Doc.ReqEnterWorldBossSceneNew(m_CurrSceneID);
            }
            else
            {
                int level = XSingleton<XGameSysMgr>.singleton.GetSysOpenLevel(XFastEnumIntEqualityComparer<XSysDefine>.ToInt(XSysDefine.XSys_Activity_WorldBoss));
                XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("ERR_WORLDBOSS_NOPEN", new object[] { level }), "fece00");
            }
            return true;
        }

        /// <summary>
        /// The tab IDs carry the document's current rank type enum values. The guild tab is checked
        /// and its handler is called directly, so the guild ranking is requested as soon as the
        /// panel opens.
        /// </summary>
        private bool OnRankViewShowClick(IXUIButton btn)
        {
            m_RankPanel.SetActive(true);
            m_GuildRankTab.ID = (ulong)_Doc.GuildRankType;
            m_DamageRankTab.ID = (ulong)_Doc.DamageRankType;
            m_GuildRankTab.bChecked = true;
            OnRankTabClicked(m_GuildRankTab);
            return true;
        }

        private bool OnRankClose(IXUIButton btn)
        {
            m_RankPanel.SetActive(false);
            return true;
        }

        /// <summary>
        /// Unchecked events are ignored, so switching tabs sends only one request, for the tab that
        /// became checked. The ID goes through int to get back the enum.
        /// </summary>
        private bool OnRankTabClicked(IXUICheckBox checkbox)
        {
            if (checkbox.bChecked == false)
            {
                return false;
            }
            m_CurrRankType = (TALNEVEX.RankeType)(int)checkbox.ID;
            _Doc.ReqRankData(m_CurrRankType);
            return true;
        }

        /// <summary>
        ///  排行榜
        /// </summary>
        public void RefreshRankList()
        {
            // When the list is empty, the empty label shows and the wrap content is hidden.
            // Otherwise SetContentCount makes DamageRankWrapContentItemUpdated draw each row by
            // index.
            List<XBaseRankInfo> list = null;
            if (this.IsGuildRankType())
            {
                list = _Doc.GuildRankList.rankList;
            }
            else
            {
                list = _Doc.DamageRankList.rankList;
            }

            if (list.Count == 0)
            {
                m_RankPanel_EmptyRank.gameObject.SetActive(true);
                m_RankPanel_EmptyRank.SetText(XStringDefineProxy.GetString("GUILD_BOSS_EMPTY_RANK"));
                
                m_WrapContent.gameObject.SetActive(false);
                return;
            }
            m_RankPanel_EmptyRank.gameObject.SetActive(false);
            m_WrapContent.gameObject.SetActive(true);
            m_WrapContent.SetContentCount(list.Count);
            m_ScrollView.ResetPosition();

        }

        /// <summary>
        /// Chooses between the "Rank" frame, which shows the player's own row, and the "OutOfRange"
        /// frame. The choice is based on the latest rank info in the list for the current type.
        /// </summary>
        public void SetMyRankFrame()
        {
            XBaseRankList list = null;
            if (this.IsGuildRankType())
            {
                list = _Doc.GuildRankList;
            }
            else
            {
                list = _Doc.DamageRankList;
            }

            GameObject rankFrame = m_RankPanel.transform.Find("Rank").gameObject;
            GameObject myRankFrame = m_RankPanel.transform.Find("OutOfRange").gameObject;

            //没有数据
            if (list.rankList.Count == 0)
            {
                myRankFrame.SetActive(false);
                rankFrame.SetActive(false);
                return;
            }

            XBaseRankInfo myRank = list.GetLatestMyRankInfo();
            if (IsGuildRankType())
            {
                // For the guild ranking, a player without a guild sees neither frame.
                if (false == XDocuments.GetSpecificDocument<XGuildDocument>(XGuildDocument.uuID).bInGuild)
                {
                    //not in guild
                    myRankFrame.SetActive(false);
                    rankFrame.SetActive(false);
                    return;
                }
                // In the guild branch, "OutOfRange" is shown when there is no rank info or the
                // rank is INVALID_RANK, and the own-row frame is shown only when the rank is
                // valid.
                myRankFrame.SetActive(myRank == null || myRank.rank == XRankDocument.INVALID_RANK);
                if (myRank == null ||
                    myRank.rank == XRankDocument.INVALID_RANK)
                {
                    rankFrame.SetActive(false);
                    return;
                }
            }
            else
            {
                // In the damage branch, "OutOfRange" also follows INVALID_RANK, but the own-row
                // frame is hidden when the rank info is null or its id is 0.
                myRankFrame.SetActive(myRank == null || myRank.rank == XRankDocument.INVALID_RANK);
                if (myRank == null ||
                    myRank.id == 0)
                {
                    rankFrame.SetActive(false);
                    return;
                }
            }
            

            rankFrame.SetActive(true);
            IXUISprite RankNum = rankFrame.transform.Find("Rank").GetComponent<IXUISprite>();
            IXUILabel NickName = rankFrame.transform.Find("Name").gameObject.GetComponent<IXUILabel>();//昵称
            IXUILabel ShangHaiNum = rankFrame.transform.Find("shanghai").gameObject.GetComponent<IXUILabel>();//伤害数值
            IXUILabel RankNum3 = rankFrame.transform.Find("Rank3").gameObject.GetComponent<IXUILabel>();

            NickName.SetText(myRank.name);

            // Damage is taken from whichever world boss rank info subtype the entry is. Any other
            // type shows 0. The float is truncated to ulong before billion formatting.
            XWorldBossGuildRankInfo guildData = myRank as XWorldBossGuildRankInfo;
            XWorldBossDamageRankInfo damageData = myRank as XWorldBossDamageRankInfo;
            float fDamage = 0;
            if (guildData != null)
            {
                fDamage = guildData.damage;
            }
            else if (damageData != null)
            {
                fDamage = damageData.damage;
            }

            ShangHaiNum.SetText(XSingleton<UiUtility>.singleton.NumberFormatBillion((ulong)fDamage));

            // Ranks are zero-based. Rank 0 to 2 use sprites "N1" to "N3", and later ranks show as
            // a number, so rank 5 shows "6".
            if (myRank.rank < 3)
            {
                string spriteName = string.Format("N{0}", myRank.rank + 1);
                RankNum.spriteName = (spriteName);
                RankNum.SetVisible(true);
                RankNum3.SetVisible(false);
            }
            else
            {
                RankNum.SetVisible(false);
                RankNum3.SetVisible(true);
                RankNum3.SetText((myRank.rank + 1).ToString());
            }
        }

        /// <summary>
        /// Each row reads the list chosen by the current rank type, and out-of-range indexes are
        /// ignored. Index 0 gets sprite "N1", and index 4 gets the label "5".
        /// </summary>
        private void DamageRankWrapContentItemUpdated(Transform t, int index)
        {
            List<XBaseRankInfo> list = null;
            if (this.IsGuildRankType())
            {
                list = _Doc.GuildRankList.rankList;
            }
            else
            {
                list = _Doc.DamageRankList.rankList;
            }
            
            if (index < 0 || index >= list.Count)
            {
                return;
            }

            XBaseRankInfo rankInfo = list[index];
            if (rankInfo == null)
            {
                XSingleton<XDebug>.singleton.AddErrorLog("XGuildDragonView.GuildRankWrapContentItemUpdated  is null ");
                return;
            }
            IXUISprite RankNum = t.Find("Rank").GetComponent<IXUISprite>();
            IXUILabel RankNum3 = t.Find("Rank3").GetComponent<IXUILabel>();
            IXUILabel NickName = t.Find("Name").GetComponent<IXUILabel>();//昵称
            IXUILabel ShangHaiNum = t.Find("shanghai").GetComponent<IXUILabel>();//伤害数值

            XWorldBossGuildRankInfo guildData = rankInfo as XWorldBossGuildRankInfo;
            XWorldBossDamageRankInfo damageData = rankInfo as XWorldBossDamageRankInfo;
            float fDamage = 0;
            if (guildData != null)
            {
                fDamage = guildData.damage;
            }
            else if (damageData != null)
            {
                fDamage = damageData.damage;
            }

            ShangHaiNum.SetText(XSingleton<UiUtility>.singleton.NumberFormatBillion((ulong)fDamage));
            NickName.SetText(rankInfo.name);

            if (index < 3)
            {
                string spriteName = string.Format("N{0}", index + 1);
                RankNum.spriteName = (spriteName);
                RankNum.SetVisible(true);
            }
            else
            {
                RankNum.SetVisible(false);
                RankNum3.SetText((index + 1).ToString());
            }
            
        }

        /// <summary>
        /// Only WorldBossGuildRank counts as guild. All damage rank types fall through to the
        /// damage list.
        /// </summary>
        private bool IsGuildRankType()
        {
            if (m_CurrRankType == TALNEVEX.RankeType.WorldBossGuildRank)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///奖励
        /// </summary>
        private bool OnRewardClick(IXUIButton button)
        {
            // The reward rows were already counted in OnShow, so opening the panel only shows it
            // and scrolls it back to the top.
            m_RewardPanel.SetActive(true);
            m_AwardScrollView.ResetPosition();
            return true;
        }

        /// <summary>
        /// 奖励
        /// </summary>
        private bool OnRewardClose(IXUIButton button)
        {
            m_RewardPanel.SetActive(false);
            return true;
        }

        private void InitAwardPanelInfo()
        {
            // Sets how many reward rows the wrap content has for the player's level.
            // AwardWrapContentItemUpdated fetches the same list again for each row.
            var awardList = _Doc.GetAwardList(XSingleton<XAttributeMgr>.singleton.XPlayerData.Level); 
            m_AwardWrapContent.SetContentCount(awardList.Count);
            m_AwardScrollView.ResetPosition();
        }

        private void AwardWrapContentItemUpdated(Transform t, int index)
        {
            var awardList = _Doc.GetAwardList(XSingleton<XAttributeMgr>.singleton.XPlayerData.Level); 
            if (index < 0 || index >= awardList.Count)
            {
                return;
            }

            WorldBossRewardTable.RowData AwardInfo = awardList[index];

            //排名
            IXUILabel rankNum = t.Find("Bg/Rank/RankNum").GetComponent<IXUILabel>();
            // The rank label shows the element at index 1 of the row's Rank array.
            rankNum.SetText(AwardInfo.Rank[1].ToString());

            //拾取物
            List<DropList.RowData> itemList = new List<DropList.RowData>();
            XBagDocument.TryGetDropConfLimitByLevel(AwardInfo.ShowReward, ref itemList);
            // Each row has four fixed item slots, ItemTpl0 to ItemTpl3. Items past the fourth are
            // not drawn, and unused slots are hidden.
            for (int i = 0; i < 4; i++)
            {
                GameObject iTem = t.Find(string.Format("Bg/Grid/ItemTpl{0}", i)).gameObject;
                if (i < itemList.Count)
                {
                    var item = itemList[i];
                    iTem.gameObject.SetActive(true);
                    XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(iTem, item.ItemID, item.ItemCount, false);
                    IXUISprite iconSprite = iTem.transform.Find("Icon").GetComponent<IXUISprite>();
                    iconSprite.ID = (ulong)item.ItemID;
                    iconSprite.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
                }
                else
                {
                    iTem.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Stores the countdown so OnUpdate can tick it, shows the label only for a positive time,
        /// and then updates the hint for the given HP.
        /// </summary>
        public void SetLeftTime(float time, uint BossHp)
        {
            m_LeftTime.LeftTime = time;
            m_LeftTimeLabel.SetVisible(time > 0.0f);
            UpdateLeftTimeState(time, BossHp);
        }

        /// <summary>
        /// Four cases are handled. If time is up and HP is above zero, the time-condition hint
        /// shows. If time is up and HP is zero, the boss-died hint shows. If time remains and HP is
        /// zero, the boss-died hint replaces the countdown. If time remains and HP is above zero,
        /// the hint is hidden and OnUpdate keeps the countdown text.
        /// </summary>
        private void UpdateLeftTimeState(float time, uint BossHp)
        {
            mBossHp = BossHp;
            if (time <= 0.0f)
            {
                m_LeftTimeHint.gameObject.SetActive(true);
                m_LeftTimeLabel.SetVisible(false);
                if (BossHp > 0)
                {
                    m_LeftTimeHint.SetText(XStringDefineProxy.GetString("GUILD_BOSS_CONDITION_TIME"));
                }
                else
                {
                    m_LeftTimeHint.SetText(XStringDefineProxy.GetString("GUILD_BOSS_CONDITION_BOSSDIE"));
                }
            }
            else
            {
                m_LeftTimeHint.gameObject.SetActive(false);
                if (BossHp <= 0)
                {
                    m_LeftTimeHint.gameObject.SetActive(true);
                    m_LeftTimeLabel.SetVisible(false);
                    m_LeftTimeHint.SetText(XStringDefineProxy.GetString("GUILD_BOSS_CONDITION_BOSSDIE"));
                }
            }
        }
    }
}
