/*
 * Shows rare random bosses two at a time in a paged view with left and right arrows, plus a grid
 * of possible drop items. On show it allocates a pool for two 3D avatars, asks the boss document
 * for data and fills the drop grid. After that, OnUpdate asks again about once a second for the
 * current page. RefreshHandler takes the index of the first boss on a page and fills the two
 * panels from RareBossInfoList at that index and the next one, building a boss model for each.
 * Hiding the view returns the avatar pool and clears both model references.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UILib;
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient
{
    internal class RandomRareBossHandler : DlgHandlerBase
    {
        GameObject m_BossInfo1;
        GameObject m_BossInfo2;
        IXUIButton m_ArrowLeft;
        IXUIButton m_ArrowRight;

        /// <summary>
        /// Holds the boss list and sends the requests; Init gives it this handler through
        /// RandRareBossHandler.
        /// </summary>
        XRandomBossDocument _doc;

        /// <summary>
        /// Index in RareBossInfoList of the boss in the left panel; the right panel shows the entry
        /// after it.
        /// </summary>
        int m_CurrIndex = 0;

        IXUIList m_DropAward;

        /// <summary>
        /// Init replaces this default with the configured value, which is used only as the limit in
        /// the "entered/limit" label.
        /// </summary>
        int m_RandBossMaxEnterCount = 20;
        /// <summary>
        /// Minutes added to a boss's next refresh time to form the time window shown while it
        /// cannot be entered.
        /// </summary>
        int RandBossAppearMinuteLimit;

        protected override void Init()
        {
            base.Init();
            m_RandBossMaxEnterCount = XSingleton<XGlobalConfig>.singleton.GetInt("RandomBoss_MaxEnterCount");
            RandBossAppearMinuteLimit = XSingleton<XGlobalConfig>.singleton.GetInt("RandomBoss_AppearMinuteLimit");
            _doc = XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID);
            _doc.RandRareBossHandler = this;

            m_BossInfo1 = transform.Find("BossInfo").gameObject;
            m_BossInfo2 = transform.Find("BossInfo1").gameObject;
            m_ArrowLeft = transform.Find("Arrow").GetComponent<IXUIButton>();
            m_ArrowRight = transform.Find("Arrow1").GetComponent<IXUIButton>();

            m_DropAward = transform.Find("DropFrame/Grid").GetComponent<IXUIList>();
            // The item template sits under the grid; CreateDropAward moves fetched copies back
            // under the grid.
            Transform itemPool = (m_DropAward as IXUIList).gameObject.transform.Find("ItemTpl");
            m_DropAwardPool.SetupPool(itemPool.parent.parent.gameObject, itemPool.gameObject, 6, false);
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();

            // The button IDs tell OnArrowClick the direction: 0 moves left, 1 moves right.
            m_ArrowLeft.ID = 0;
            m_ArrowLeft.RegisterClickEventHandler(OnArrowClick);

            m_ArrowRight.ID = 1;
            m_ArrowRight.RegisterClickEventHandler(OnArrowClick);
        }

        protected override void OnShow()
        {
            base.OnShow();

            // Two avatars, one for each boss panel.
            Alloc3DAvatarPool("RandomRareBossHandler", 2);

            // The first request always starts at index 0.
            _doc.ReqRandomBoss(false, 0, true);

            ShowDropList();
        }
        float _refreshTime;
        public override void OnUpdate()
        {
            base.OnUpdate();
            // Uses real time, so scaled or paused game time does not affect the roughly one-second
            // polling. The request passes the current page index.
            if (Time.realtimeSinceStartup - _refreshTime > 1f)
            {
                if (_doc != null)
                {
                    _doc.ReqRandomBoss(false, m_CurrIndex, false);
                }
                _refreshTime = Time.realtimeSinceStartup;
            }
        }
        public override void StackRefresh()
        {
            base.StackRefresh();
            // Allocates the two-avatar pool again when the view is refreshed from the UI stack.
            Alloc3DAvatarPool("RandomRareBossHandler", 2);
        }

        protected override void OnHide()
        {
            base.OnHide();

            Return3DAvatarPool();

            // Clearing the references means the next CreateAvatar receives null instead of a model
            // from the returned pool.
            m_Dummy1 = null;
            m_Dummy2 = null;
        }

        public override void OnUnload()
        {
            base.OnUnload();
            m_Dummy1 = null;
            m_Dummy2 = null;
        }

        private void SetBossInfo(int index ,GameObject go, RandomBossInfo info)
        {
            if (info == null || go == null)
                return;

            XSingleton<XDebug>.singleton.AddLog("RandomRareBoss bossid = " + info.bossid);
            XEntityStatistics.RowData rowData = XEntityMgr.singleton.EntityStatistics.GetByID(info.bossid);
            if (rowData == null)
                return;
            
            IXUISprite sp = go.transform.Find("Btn/Bg").GetComponent<IXUISprite>();
            IXUILabel stateLb = go.transform.Find("Btn/T").GetComponent<IXUILabel>();
            IXUILabel nameLb = go.transform.Find("BossInfo/Name").GetComponent<IXUILabel>();
            IXUILabel riliang = go.transform.Find("Info/T1").GetComponent<IXUILabel>();
            IXUILabel strip_value = go.transform.Find("BossInfo/BloodStrip/Value").GetComponent<IXUILabel>();
            IXUILabel notOpenLb = go.transform.Find("BossInfo/sk").GetComponent<IXUILabel>();

            IXUIProgress strip = go.transform.Find("BossInfo/BloodStrip").GetComponent<IXUIProgress>();
            IUIDummy bossVanatr = go.transform.Find("Boss").GetComponent<IUIDummy>();

            strip.value = info.currenthp * 1.0f / info.maxhp;
            nameLb.SetText(rowData.Name);
            // The percentage is truncated, not rounded: currenthp 333 and maxhp 1000 give 33.3, so
            // the label shows "33%" and the bar is set to 0.33.
            int hp = (int)(info.currenthp*1.0f / info.maxhp * 100);
            strip_value.SetText(hp + "%");
            strip.value = hp * 1.0f / 100;
            // The blood bar is shown only while the boss can be entered.
            strip.SetVisible(info.canenter);
            riliang.SetText(string.Format("{0}/{1}", info.entercnt, m_RandBossMaxEnterCount));
            // Slot 0 (left panel) keeps its model in m_Dummy1 and slot 1 in m_Dummy2, so each
            // panel updates its own model.
            if (index == 0)
            {
                CreateAvatar(ref m_Dummy1, bossVanatr, info.bossid);
            }
            else
            {
                CreateAvatar(ref m_Dummy2, bossVanatr, info.bossid);
            }

            if (info.canenter)
            {
                notOpenLb.SetVisible(false);
                stateLb.SetText(XStringDefineProxy.GetString("RANDOMBOSS_LIVE"));
                sp.SetGrey(true);
                // Stores the scene id in the sprite ID; OnGoBattleClick reads it back to request
                // entry.
                sp.ID = info.sceneid;
                sp.RegisterSpriteClickEventHandler(OnGoBattleClick);
            }
            else
            {
                stateLb.SetText(XStringDefineProxy.GetString("RANDOMBOSS_DEAD"));
                sp.SetGrey(false);
                sp.RegisterSpriteClickEventHandler(null);
                notOpenLb.SetVisible(true);

                // The window is the next refresh time plus RandBossAppearMinuteLimit, and only the
                // clock time is shown. With a 30-minute limit, 23:45 shows as "23:45 ~ 00:15".
                DateTime dateTime = XSingleton<UiUtility>.singleton.TimeNow(info.nextrefreshtime, true);
                int startH = dateTime.Hour;
                int startM = dateTime.Minute;
                DateTime endDateTime = dateTime.AddMinutes(RandBossAppearMinuteLimit);
                int endH = endDateTime.Hour;
                int endM = endDateTime.Minute;

                notOpenLb.SetText(
                  string.Format("{0}:{1} ~ {2}:{3}",
                  startH.ToString("D2"), startM.ToString("D2"),
                  endH.ToString("D2"), endM.ToString("D2")));

                // A boss that is not dead but not yet open keeps the live text, and a click shows
                // a tip. A dead boss's button has no click handler.
                if (info.isdead)
                {
                    stateLb.SetText(XStringDefineProxy.GetString("RANDOMBOSS_DEAD"));
                }
                else
                {
                    stateLb.SetText(XStringDefineProxy.GetString("RANDOMBOSS_LIVE"));
                    sp.RegisterSpriteClickEventHandler(OnNotOpenClick);
                }
            }
        }

        XDummy m_Dummy1;
        XDummy m_Dummy2;
        /// <summary>
        /// Looks up the statistics row and then the presentation row. If either is missing, it logs
        /// a warning and leaves m_Dummy unchanged. Otherwise it places the model at the origin with
        /// no rotation and a uniform scale taken from UIAvatarScale.
        /// </summary>
        private void CreateAvatar(ref XDummy m_Dummy, IUIDummy snapShot, uint bossID)
        {
            XEntityStatistics.RowData rowData = XEntityMgr.singleton.EntityStatistics.GetByID(bossID);
            if (rowData == null)
            {
                XUtliPoolLib.XSingleton<XDebug>.singleton.AddWarningLog("XEntityStatistics not Exist ID = " + bossID);
                return;
            }

            XEntityPresentation.RowData RowData = XEntityMgr.singleton.EntityInfo.GetByPresentID(rowData.PresentID);
            if (RowData == null)
            {
                XUtliPoolLib.XSingleton<XDebug>.singleton.AddWarningLog("XEntityPresentation not Exist ID = " + rowData.PresentID);
                return;
            }
            // Passes the panel's current dummy in, then stores the result back through the ref
            // parameter into m_Dummy1 or m_Dummy2.
            m_Dummy = XSingleton<X3DAvatarMgr>.singleton.CreateCommonEntityDummy(this.m_dummPool, rowData.PresentID, snapShot, m_Dummy, 1f);
            m_Dummy.Scale = RowData.UIAvatarScale;
            m_Dummy.EngineObject.SetLocalPRS(Vector3.zero, true, Quaternion.identity, true, Vector3.one * m_Dummy.Scale, true);
 
        }

        private void OnNotOpenClick(IXUISprite sp)
        {
            XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("RandGuildBossTip1"), "fece00");
        }

        private void OnGoBattleClick(IXUISprite sp)
        {
            uint sceneID = (uint)sp.ID;
            _doc.ReqEnterBossScene(sceneID);
        }

        /// <summary>
        /// A panel is hidden when the list has no entry for it. With 3 bosses and index 2, the left
        /// panel shows entry 2 and the right one is hidden.
        /// </summary>
        public void RefreshHandler(int index = 0)
        {
            m_CurrIndex = index;
            int curIndex = m_CurrIndex;
            int nextIndex = m_CurrIndex + 1;
            if(_doc.RareBossInfoList.Count > curIndex)
            {
                m_BossInfo1.SetActive(true);
                SetBossInfo(0, m_BossInfo1, _doc.RareBossInfoList[curIndex]);
            }  
            else
            {
                m_BossInfo1.SetActive(false);
            }

            if(_doc.RareBossInfoList.Count > nextIndex)
            {
                m_BossInfo2.SetActive(true);
                SetBossInfo(1, m_BossInfo2, _doc.RareBossInfoList[nextIndex]);
            }
            else
            {
                m_BossInfo2.SetActive(false);
            }
        }

        private bool OnArrowClick(IXUIButton btn)
        {
            int index = (int)btn.ID;
            // Pressing left on the first page only shows a tip.
            if(index == 0 && m_CurrIndex == 0)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(XSingleton<XStringTable>.singleton.GetString("RANDOMBOSS_ARROWTIPS1"), "fece00");
                return true;
            }
            // Right is refused when Count is at most m_CurrIndex + 2, meaning no boss lies past
            // the right panel. With 4 bosses, index 1 can move to 2, but index 2 is refused. Each
            // press moves by one, so pages overlap by one boss.
            if(index == 1 && _doc.RareBossInfoList.Count <= m_CurrIndex + 1 + 1)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(XSingleton<XStringTable>.singleton.GetString("RANDOMBOSS_ARROWTIPS2"), "fece00");
                return true;
            }

            if(index == 0)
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



        XUIPool m_DropAwardPool = new XUIPool(XUtliPoolLib.XSingleton<XGameUI>.singleton.m_uiTool);
        public void ShowDropList()
        {
            // The pool is returned before the fetches and after them, so each call rebuilds the
            // grid from the document's current reward list.
            m_DropAwardPool.FakeReturnAll();

            List<int> dropAward = _doc.GetRareShowReward();
            for (int i = 0; i < dropAward.Count; i++)
            {
                CreateDropAward(dropAward[i]);
            }
            m_DropAwardPool.ActualReturnAll(false);

            // Refreshes the list after the items are reparented so the grid lays them out again.
            m_DropAward.Refresh();
        }

        private void CreateDropAward(int itemID)
        {
            GameObject go = m_DropAwardPool.FetchGameObject(false);
            go.transform.parent = (m_DropAward as IXUIList).gameObject.transform;
            IXUILabel flag = go.transform.Find("Flag").GetComponent<IXUILabel>();
            // Hides the template's flag label before the item is drawn.
            flag.SetVisible(false);
            XItemDrawerMgr.singleton.normalItemDrawer.DrawItem(go, itemID, 0, false);
            IXUISprite icon = go.transform.Find("Icon").GetComponent<IXUISprite>();
            // The icon ID carries the item id so OnItemClick can tell which reward was clicked.
            icon.ID = (ulong)itemID;
            icon.RegisterSpriteClickEventHandler(UiUtility.singleton.OnItemClick);
        }
    }
}
