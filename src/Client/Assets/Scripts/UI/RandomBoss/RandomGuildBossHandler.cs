/*
 * Shows the random guild boss list as two side-by-side panels that page through the document's
 * GuildBossInfoList, plus a pooled grid of reward items. Init reads the entry limits and timing
 * from global config and registers this handler on the XRandomBossDocument. OnShow sends the first
 * request with index 0, and OnUpdate repeats it about once a second with the current index.
 * RefreshHandler is public and fills the panels from the list; SetBossInfo builds each panel's
 * labels, avatar and button. Arrow clicks move the shared m_CurrIndex and redraw.
 */
using System.Collections.Generic;
using TALNEVEX;
using UnityEngine;
using UILib;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient
{
    class RandomGuildBossHandler : DlgHandlerBase
    {
        /// <summary>
        /// Left panel shows the entry at m_CurrIndex and the right panel shows the entry at
        /// m_CurrIndex + 1.
        /// </summary>
        private GameObject m_GuildBossInfo1;
        private GameObject m_GuildBossInfo2;

        private IXUIButton m_ArrowLeft;
        private IXUIButton m_ArrowRight;

        private XRandomBossDocument _doc;
        private int RandGuildBossMaxEnterCnt = 0;   // 个人进入次数上限
        private int RandGuildBossGuildLimit = 0;    // 公会进入次数上限
        public SeqList<int> RandBossGuildOpenTime = new SeqList<int>();
        public int RandBossGuildCycle = 0; // 刷新周期（小时）
        /// <summary>
        /// Index of the entry shown in the left panel; arrow clicks and RefreshHandler change it,
        /// and the periodic request sends it.
        /// </summary>
        private int m_CurrIndex = 0;

        private XUIPool m_DropAwardPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        private IXUIList m_DropAward;

        /// <summary>
        /// Real time of the last periodic request; starting at 0 makes the first OnUpdate after
        /// startup send a request at once.
        /// </summary>
        private float _refreshTime = 0f;

        /// <summary>
        /// One avatar per panel, passed back into CreateAvatar on each redraw so the same dummy can
        /// be reused.
        /// </summary>
        private XDummy m_Dummy1 = null;
        private XDummy m_Dummy2 = null;

        protected override void Init()
        {
            base.Init();

            RandGuildBossMaxEnterCnt = XSingleton<XGlobalConfig>.singleton.GetInt("RandomGuildBoss_MaxEnterCount");
            RandGuildBossGuildLimit = XSingleton<XGlobalConfig>.singleton.GetInt("RandomGuildBoss_MaxGuildEnterCount");
            RandBossGuildOpenTime = XSingleton<XGlobalConfig>.singleton.GetSequenceList("RandomGuildBoss_OpenHour", false);
            RandBossGuildCycle = XSingleton<XGlobalConfig>.singleton.GetInt("RandomGuildBoss_RefreshCycle");

            _doc = XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID);
            _doc.RandGuildBossHandler = this;

            m_GuildBossInfo1 = transform.Find("GuildBossInfo").gameObject;
            m_GuildBossInfo2 = transform.Find("GuildBossInfo1").gameObject;
            m_ArrowLeft = transform.Find("Arrow").GetComponent<IXUIButton>();
            m_ArrowRight = transform.Find("Arrow1").GetComponent<IXUIButton>();

            m_DropAward = transform.Find("DropFrame/Grid").GetComponent<IXUIList>();
            Transform dummy = m_DropAward.gameObject.transform.Find("ItemTpl");
            // The pool is built from the ItemTpl template under the grid, with 6 as its starting
            // size.
            m_DropAwardPool.SetupPool(dummy.parent.parent.gameObject, dummy.gameObject, 6, false);
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();

            // The IDs let the shared OnArrowClick tell left (0) from right (1).
            m_ArrowLeft.ID = 0;
            m_ArrowLeft.RegisterClickEventHandler(OnArrowClick);
            m_ArrowRight.ID = 1;
            m_ArrowRight.RegisterClickEventHandler(OnArrowClick);
        }

        protected override void OnShow()
        {
            base.OnShow();

            // Two avatar slots, one for each panel's boss model.
            Alloc3DAvatarPool("RandomGuildBossHandler", 2);

            _doc.ReqRandomBoss(true, 0, true);

            ShowDropList();
        }

        public override void OnUpdate()
        {
            base.OnUpdate();

            if (Time.realtimeSinceStartup - _refreshTime > 1.0f)
            {
                if (_doc != null)
                {
                    // Sends the current page index so the refreshed data matches the panels the
                    // player is viewing.
                    _doc.ReqRandomBoss(true, m_CurrIndex, false);
                }
                _refreshTime = Time.realtimeSinceStartup;
            }
        }

        protected override void OnHide()
        {
            base.OnHide();

            Return3DAvatarPool();
            // Clearing the dummies makes the next CreateAvatar build fresh models from the pool
            // allocated in OnShow.
            m_Dummy1 = null;
            m_Dummy2 = null;
        }

        public override void OnUnload()
        {
            base.OnUnload();

            m_Dummy1 = null;
            m_Dummy2 = null;
        }

        public override void StackRefresh()
        {
            base.StackRefresh();

            // Allocates the avatar pool again when the dialog comes back to the top of the stack.
            Alloc3DAvatarPool("RandomGuildBossHandler", 2);
        }

        private bool OnArrowClick(IXUIButton btn)
        {
            int id = (int)btn.ID;

            // Left stops at the first entry.
            if (id == 0 && m_CurrIndex == 0)
            {
                return true;
            }

            // Right stops once the right panel already shows the last entry. With 3 entries at
            // index 0, 3 <= 2 is false, so the index moves to 1 and entries 1 and 2 show. At index
            // 1, 3 <= 3 is true and the click is ignored.
            if (id == 1 && _doc.GuildBossInfoList.Count <= (m_CurrIndex + 1) + 1)
            {
                return true;
            }

            if (id == 0)
            {
                m_CurrIndex--;
            }
            else
            {
                m_CurrIndex++;
            }

            RefreshHandler(m_CurrIndex);

            return true;
        }

        public void RefreshHandler(int index = 0)
        {
            m_CurrIndex = index;

            int leftIndex = m_CurrIndex;
            int rightIndex = m_CurrIndex + 1;

            // A panel whose index is past the end of the list is hidden instead of filled. A
            // one-entry list shows only the left panel.
            if (_doc.GuildBossInfoList.Count > leftIndex)
            {
                m_GuildBossInfo1.SetActive(true);
                SetBossInfo(0, leftIndex, m_GuildBossInfo1, _doc.GuildBossInfoList[leftIndex]);
            }
            else
            {
                m_GuildBossInfo1.SetActive(false);
            }

            if (_doc.GuildBossInfoList.Count > rightIndex)
            {
                m_GuildBossInfo2.SetActive(true);
                SetBossInfo(1, rightIndex, m_GuildBossInfo2, _doc.GuildBossInfoList[rightIndex]);
            }
            else
            {
                m_GuildBossInfo2.SetActive(false);
            }
        }

        private void SetBossInfo(int indextab, int index, GameObject go, RandomBossInfo info)
        {
            // Returning when maxhp is 0 keeps the health ratio below from dividing by zero. The
            // panel then keeps whatever it showed before.
            if (info == null || go == null || info.maxhp == 0)
            {
                return;
            }

            XEntityStatistics.RowData npc_act = XSingleton<XEntityMgr>.singleton.EntityStatistics.GetByID(info.bossid);
            XSingleton<XDebug>.singleton.AddLog("RandomRareBoss bossid = " + info.bossid);
            if (npc_act == null)
            {
                XSingleton<XDebug>.singleton.AddWarningLog("XEntityStatistics not Exist ID = " + info.bossid);
                return;
            }

            IXUISprite m_Btn = go.transform.Find("Btn/Bg").GetComponent<IXUISprite>();
            IXUILabel m_BtnLabel = go.transform.Find("Btn/T").GetComponent<IXUILabel>();
            IXUILabel m_BossName = go.transform.Find("BossInfo/Name").GetComponent<IXUILabel>();
            IXUILabel m_DeadInfo = go.transform.Find("Info/Value").GetComponent<IXUILabel>();
            IXUILabel m_GuildDeadInfo = go.transform.Find("Info/Value1").GetComponent<IXUILabel>();
            IXUILabel m_BloodSlider = go.transform.Find("BossInfo/BloodStrip/Value").GetComponent<IXUILabel>();
            IXUILabel m_NextBossTime = go.transform.Find("BossInfo/sk").GetComponent<IXUILabel>();
            IXUIProgress m_BloodProgress = go.transform.Find("BossInfo/BloodStrip").GetComponent<IXUIProgress>();
            IUIDummy m_AvatarDummy = go.transform.Find("Boss").GetComponent<IUIDummy>();
            m_BossName.SetText(npc_act.Name);
            m_BloodProgress.value = info.currenthp / info.maxhp;
            // The percentage is truncated. For currenthp 37 and maxhp 80 the ratio is 0.4625,
            // giving "46%", and the progress bar is set to 0.46 on the next lines, overwriting the
            // earlier value.
            int slider = (int)(((float)info.currenthp / (float)info.maxhp) * 100f);
            m_BloodSlider.SetText(slider + "%");
            m_BloodProgress.value = (float)slider / (float)100;
            m_DeadInfo.SetText(string.Format("{0}/{1}", info.entercnt, RandGuildBossMaxEnterCnt));
            m_GuildDeadInfo.SetText(string.Format("{0}/{1}", info.guild_entercnt, RandGuildBossGuildLimit));
            m_BloodProgress.SetVisible(info.canenter);

            // indextab picks the avatar slot of the panel being drawn, which is separate from the
            // list index.
            if (indextab == 0)
            {
                CreateAvatar(ref m_Dummy1, m_AvatarDummy, info.bossid);
            }
            else
            {
                CreateAvatar(ref m_Dummy2, m_AvatarDummy, info.bossid);
            }

            if (info.canenter == true) // 可进入
            {
                m_NextBossTime.SetVisible(false);
                m_BtnLabel.SetText(XStringDefineProxy.GetString("RANDOMBOSS_LIVE"));
                m_Btn.SetGrey(true);
                // The scene id rides on the sprite ID so OnGoBattleClick can read it back.
                m_Btn.ID = (ulong)info.sceneid;
                m_Btn.RegisterSpriteClickEventHandler(OnGoBattleClick);
                return;
            }

            m_BtnLabel.SetText(XStringDefineProxy.GetString("RANDOMBOSS_DEAD"));
            m_Btn.SetGrey(false);
            // Clearing the handler keeps an earlier enter-battle registration from firing on a
            // boss that can no longer be entered.
            m_Btn.RegisterSpriteClickEventHandler(null);
            m_NextBossTime.SetVisible(true);
            System.DateTime dt = XSingleton<UiUtility>.singleton.TimeNow(info.nextrefreshtime, true);
            int start = dt.Hour;
            // The window starts at the refresh hour and spans the cycle length, but is capped by
            // the second value of the first open-hour entry. With refresh hour 20, a cycle of 2
            // and a cap of 21, it shows "20:00 ~ 21:00".
            int end = System.Math.Min(RandBossGuildOpenTime[0, 1], dt.Hour + RandBossGuildCycle);
            m_NextBossTime.SetText(string.Format("{0}:00 ~ {1}:00", (object)start, (object)end));

            // 没有开启
            if (info.isdead) // 死亡
            {
                m_BtnLabel.SetText(XStringDefineProxy.GetString("RANDOMBOSS_DEAD"));
                return;
            }
            m_BtnLabel.SetText(XStringDefineProxy.GetString("RANDOMBOSS_LIVE"));
            m_Btn.RegisterSpriteClickEventHandler(OnNotOpenClick);
        }

        private void OnNotOpenClick(IXUISprite sp)
        {
            XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("RandGuildBossTip1"), "fece00");
        }

        private void OnGoBattleClick(IXUISprite sp)
        {
            // Narrows the sprite ID back to the uint scene id that SetBossInfo stored in it.
            uint id = (uint)sp.ID;
            _doc.ReqEnterBossScene(id);
        }

        private void CreateAvatar(ref XDummy m_Dummy, IUIDummy snapShot, uint bossID)
        {
            XEntityStatistics.RowData npc_act = XSingleton<XEntityMgr>.singleton.EntityStatistics.GetByID(bossID);
            if (npc_act == null)
            {
                XSingleton<XDebug>.singleton.AddWarningLog("XEntityStatistics not Exist ID = " + bossID);
                return;
            }

            // If either the statistics row or the presentation row is missing, the method returns
            // and leaves the panel's existing dummy unchanged.
            XEntityPresentation.RowData mEntityPresentation = XSingleton<XEntityMgr>.singleton.EntityInfo.GetByPresentID(npc_act.PresentID);

            if (mEntityPresentation == null)
            {
                XSingleton<XDebug>.singleton.AddWarningLog("XEntityPresentation not Exist ID = " + npc_act.PresentID);
                return;
            }

            // The current dummy is passed in, and the returned one replaces it through the ref
            // parameter.
            m_Dummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonEntityDummy(m_dummPool, npc_act.PresentID, snapShot, m_Dummy, 1f);
            m_Dummy.Scale = mEntityPresentation.UIAvatarScale;
            // Puts the model at the snapshot's origin with no rotation, scaled uniformly by the
            // presentation's UIAvatarScale.
            m_Dummy.EngineObject.SetLocalPRS(Vector3.zero, true, Quaternion.identity, true, (Vector3.one * (m_Dummy.Scale)), true);
        }

        public void ShowDropList()
        {
            // Items are fetched between FakeReturnAll and ActualReturnAll so a refresh can reuse
            // the grid's existing objects. The list's Refresh then lays out every item once all of
            // them are parented.
            m_DropAwardPool.FakeReturnAll();

            List<int> list = _doc.GetGuildShowReward();
            for (int i = 0; i < list.Count; ++i)
            {
                CreateDropAward(list[i]);
            }

            m_DropAwardPool.ActualReturnAll(false);
            m_DropAward.Refresh();
        }

        private void CreateDropAward(int itemID)
        {
            GameObject go = m_DropAwardPool.FetchGameObject(false);
            // Parenting under the grid is needed for the list's Refresh to lay the item out.
            go.transform.parent = m_DropAward.gameObject.transform;
            IXUILabel label = go.transform.Find("Flag").GetComponent<IXUILabel>();
            label.SetVisible(false);
            XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(go, itemID, 0, false);
            IXUISprite aim_itemIcon = go.transform.Find("Icon").GetComponent<IXUISprite>();
            // The icon ID carries the item id for the shared OnItemClick handler.
            aim_itemIcon.ID = (ulong)itemID;
            aim_itemIcon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
        }
    }
}
