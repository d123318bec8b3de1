/*
 * Drives a full-screen treasure-hunt dialog. On show it asks the server for treasure info. The
 * bound document then calls back into RefreshUI or QuickRefreshUI to draw the prize grid, the
 * progress bar and the countdown. Tabs 1 and 2 request draw records and tabs 3 and 4 request rank
 * lists. The matching callbacks store the document's list in ranklist or recordlist, and the wrap
 * contents draw rows lazily from those lists by index. selectindex is shared state: it decides
 * which query OnUpdate repeats and which reward table the rank rows read. Init must run first,
 * because it loads config and sets doc.View, which every callback path depends on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Timers;
using UnityEngine;
using UILib;
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI;
using XMainClient.UI.UICommon;

namespace XMainClient
{

    /// <summary>
    /// Opens one or more chests through the document, shows the prize grid with remaining counts,
    /// and places star markers on a progress bar from the TreasChest config.
    /// </summary>
    class XAnniversaryTreasureView : DlgBase<XAnniversaryTreasureView, XAnniversaryTreasureBehaviour>
    {
        /// <summary>
        /// These values become the open buttons' IDs, so one click handler can tell the buttons
        /// apart.
        /// </summary>
        enum OpenEnum
        {
            OpenOne = 0,
            OpenFive = 1,
        }

        /// <summary>
        /// Opaque black is multiplied into icon sprites to darken slots whose remaining count is
        /// zero; WhiteColor restores them.
        /// </summary>
        private readonly Color GreyColor = new Color(0, 0, 0, 1);
        private readonly Color WhiteColor = new Color(1, 1, 1, 1);

        /// <summary>
        /// Parallel lists filled together in InitItemsView: index i in both refers to the same grid
        /// slot, in the order the server list arrived.
        /// </summary>
        public List<IXUILabel> m_labellist = new List<IXUILabel>();
        public List<int> m_labelid = new List<int>();

        /// <summary>
        /// These point at the document's own lists rather than copies. The wrap-content callbacks
        /// index into whichever list was assigned last.
        /// </summary>
        public List<TreasureRankData> ranklist = new List<TreasureRankData>();
        public List<TreasureRecordData> recordlist = new List<TreasureRecordData>();
        /// <summary>
        /// From the reads below, each m_Starlist row holds a progress threshold (column 0), an item
        /// id (1) and a count (2). m_TreasChestServer supplies two numbers per star, shown as
        /// "a-b".
        /// </summary>
        SeqList<int> m_Starlist = new SeqList<int>();
        SeqList<int> m_TreasChestServer = new SeqList<int>();

        float m_StarStartX;
        float m_StarEndX;
        /// <summary>
        /// Stored in seconds: Init divides the configured millisecond value by 1000.
        /// </summary>
        float m_RightRefreshTimes;
        /// <summary>
        /// Number of leading grid slots whose "Fx" child QuickRefreshUI switches on and off.
        /// </summary>
        int m_VisibleFx;
        DateTime _last_refresh_time = DateTime.Today;

        XAnniversaryTreasureDocument doc;

        /// <summary>
        /// Progress-bar denominator. Init replaces this default with the last star threshold.
        /// </summary>
        int m_Total = 2000;

        int m_Current;
        /// <summary>
        /// -1 is a sentinel that no progress has been drawn yet. OnHide and OnUnload restore it so
        /// the next show redraws the bar.
        /// </summary>
        int m_LastCurrent = -1;
        /// <summary>
        /// Checked tab id, 1 to 4. While it is still 0, OnUpdate sends no query.
        /// </summary>
        int selectindex;

        public override bool autoload { get { return true;} }
        public override bool hideMainMenu { get { return true; } }

        public override bool pushstack {   get { return true; }}

        public override int sysid {  get { return 286; } }

        public override bool fullscreenui {     get  {  return true; }    }
        public override string fileName { get{ return "GameSystem/AnniversaryTreasure/AnniversaryTreasureDlg";  } }

        public XAnniversaryTreasureRewardHandler m_rewardhandler;

        /// <summary>
        /// Reads all config once per load. For example, TreasRightRefreshTime 3000 becomes
        /// m_RightRefreshTimes 3.0.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            doc = XDocuments.GetSpecificDocument<XAnniversaryTreasureDocument>(XAnniversaryTreasureDocument.uuID);

            uiBehaviour.m_BtnOpenOne.ID = (ulong)OpenEnum.OpenOne;
            uiBehaviour.m_BtnOpenFive.ID = (ulong)OpenEnum.OpenFive;

            uiBehaviour.m_Tab1.ID = (ulong)1;
            uiBehaviour.m_Tab2.ID = (ulong)2;
            uiBehaviour.m_Tab3.ID = (ulong)3;
            uiBehaviour.m_Tab4.ID = (ulong)4;

            m_Starlist = XSingleton<XGlobalConfig>.singleton.GetSequence3List("TreasChest", false);
            m_TreasChestServer = XSingleton<XGlobalConfig>.singleton.GetSequence3List("TreasChestServer", false);

            m_StarStartX = XSingleton<XGlobalConfig>.singleton.GetInt("TreasStarStartPostion") * 1.0f;
            m_StarEndX = XSingleton<XGlobalConfig>.singleton.GetInt("TreasStarEndPostion") * 1.0f;
            m_VisibleFx = XSingleton<XGlobalConfig>.singleton.GetInt("TreasVisibleFx");
            m_RightRefreshTimes = XSingleton<XGlobalConfig>.singleton.GetInt("TreasRightRefreshTime") * 1.0f / 1000;
            uiBehaviour.m_TimeTips.SetText(XStringDefineProxy.GetString("TreasureTimeTips"));

            // Takes the highest threshold from the last row, so the TreasChest sequence needs at
            // least one row.
            m_Total = m_Starlist[m_Starlist.Count - 1, 0];

            DlgHandlerBase.EnsureCreate(ref m_rewardhandler, uiBehaviour.m_canvas, false, this);

            // Registering the view lets the document push server responses into it. Opening the
            // dialog also clears the red-point flag and asks for the system's red point to be
            // recalculated.
            doc.View = this;
            doc.RedPoint = false;
            XSingleton<XGameSysMgr>.singleton.RecalculateRedPointState(XSysDefine.XSys_AnniversaryTreasures, true);
        }


        /// <summary>
        /// Both open buttons share OnOpenClick and all four tabs share OnTabCheckBoxClick; the IDs
        /// set in Init tell them apart.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_BtnOpenFive.RegisterClickEventHandler(OnOpenClick);
            uiBehaviour.m_BtnOpenOne.RegisterClickEventHandler(OnOpenClick);
            uiBehaviour.m_Close.RegisterSpriteClickEventHandler(OnCloseClick);

            uiBehaviour.m_Tab1.RegisterOnCheckEventHandler(OnTabCheckBoxClick);
            uiBehaviour.m_Tab2.RegisterOnCheckEventHandler(OnTabCheckBoxClick);
            uiBehaviour.m_Tab3.RegisterOnCheckEventHandler(OnTabCheckBoxClick);
            uiBehaviour.m_Tab4.RegisterOnCheckEventHandler(OnTabCheckBoxClick);

            uiBehaviour.m_RankWrapContent.RegisterItemUpdateEventHandler(RankWrapContentUpdate);
            uiBehaviour.m_RecordWrapContent.RegisterItemUpdateEventHandler(RecordWrapContentUpdate);
            uiBehaviour.m_Tips.RegisterSpriteClickEventHandler(OnHelpClicked);
        }

        protected override void OnShow()
        {
            base.OnShow();
            RefreshData();
        }
        /// <summary>
        /// Checks tab 1, requests fresh treasure info, and stops the countdown until a response
        /// calls SetLeftTime again.
        /// </summary>
        public void RefreshData()
        {
            uiBehaviour.m_Tab1.ForceSetFlag(true);
            OpenTreasureswindow();
            doc.ShowRewardItem = false;
            m_AutoRefresh = false;
        }

        /// <summary>
        /// Tells the server the window closed and resets the progress cache. The labels are dropped
        /// here; their pooled objects are reclaimed by ReturnAll on the next InitItemsView.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            CloseTreasureswindow();
            m_LastCurrent = -1;
            doc.ShowRewardItem = false;
            m_labellist.Clear();
        }

        /// <summary>
        /// Does the same cleanup as OnHide, and also unloads the reward handler created in Init.
        /// </summary>
        protected override void OnUnload()
        {
            base.OnUnload();
            DlgHandlerBase.EnsureUnload(ref m_rewardhandler);
            m_LastCurrent = -1;
            CloseTreasureswindow();
            m_labellist.Clear();
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
            
            // Re-polls the selected tab once the seconds part of the time since the last query
            // exceeds the configured interval, with a floor of 0.2.
            if ((DateTime.Now - _last_refresh_time).Seconds > Math.Max(0.2f, m_RightRefreshTimes))
            {
                if (selectindex == 1 || selectindex == 2)
                {
                    QueryReward(selectindex);
                }
                else if (selectindex == 3 || selectindex == 4)
                {
                    QueryRank(selectindex);
                }
                _last_refresh_time = DateTime.Now;
            }

            // Ticks the countdown only while UpdateLeftTime has found time remaining.
            if (m_AutoRefresh)
            {
                UpdateLeftTime();
            }
        }

        private void OnHelpClicked(IXUISprite sp)
        {
            XCommonHelpTipView.singleton.ShowHelp(XSysDefine.XSys_AnniversaryTreasures);
        }


        /// <summary>
        /// Uncheck events return false and do nothing. On check, both lists are emptied first, so
        /// rows from the previous tab never show under the new tab.
        /// </summary>
        private bool OnTabCheckBoxClick(IXUICheckBox ckb)
        {
            if (!ckb.bChecked)
                return false;
            int index = (int)ckb.ID;
            
            selectindex = index;
            // Record tabs hide the rank title and the player's own rank panel; rank tabs show
            // them.
            if (index == 1 || index == 2)
            {
                uiBehaviour.m_RankWrapContent.SetContentCount(0, false);
                uiBehaviour.m_RecordWrapContent.SetContentCount(0, false);
                uiBehaviour.m_RankEmpty.SetActive(false);
                uiBehaviour.m_RankTitle.SetActive(false);
                uiBehaviour.m_MyRankPanel.gameObject.SetActive(false);
                QueryReward(index);
            }
            else
            {
                uiBehaviour.m_RecordWrapContent.SetContentCount(0, false);
                uiBehaviour.m_RankWrapContent.SetContentCount(0, false);
                uiBehaviour.m_RankEmpty.SetActive(false);
                uiBehaviour.m_RankTitle.SetActive(true);
                uiBehaviour.m_MyRankPanel.gameObject.SetActive(true);
                QueryRank(index);
            }

            // Resetting the timer here keeps OnUpdate from repeating the query that was just sent.
            _last_refresh_time = DateTime.Now;

            return true;
        }

        private void OnCloseClick(IXUISprite sp)
        {
            SetVisibleWithAnimation(false, null);
        }

        /// <summary>
        /// Updates existing labels in place instead of rebuilding the grid. list[i] is read for
        /// every label, so the list must be at least as long as m_labellist and in the same order
        /// as when the grid was built.
        /// </summary>
        public void QuickRefreshUI(int current, uint resettime, List<TreasureBasedata> list)
        {
            SetLeftTime();
            m_Current = current;
            for (int i = 0; i < m_labellist.Count; i++)
            {
                m_labellist[i].SetText(list[i].current + "/" + list[i].total);
                // An exhausted slot is greyed out. Its Fx is hidden only when the slot falls
                // within the first m_VisibleFx slots.
                if (list[i].current == 0)
                {
                    Transform tr = m_labellist[i].gameObject.transform.parent;
                    (tr.Find("Icon/Icon").GetComponent("XUISprite") as IXUISprite).SetColor(GreyColor);
                    (tr.Find("Quality").GetComponent("XUISprite") as IXUISprite).SetColor(GreyColor);
                    if (i < m_VisibleFx)
                    {
                        tr.Find("Fx").gameObject.SetActive(false);
                    }
                }
                else
                {
                    Transform tr = m_labellist[i].gameObject.transform.parent;
                    (tr.Find("Icon/Icon").GetComponent("XUISprite") as IXUISprite).SetColor(WhiteColor);
                    (tr.Find("Quality").GetComponent("XUISprite") as IXUISprite).SetColor(WhiteColor);
                    if (i < m_VisibleFx)
                    {
                        tr.Find("Fx").gameObject.SetActive(true);
                    }
                }
            }

            RefreshProgress(current);
        }

        /// <summary>
        /// Rebuilds the whole grid from the list, then updates the bar. QuickRefreshUI is the
        /// lighter path that keeps the grid.
        /// </summary>
        public void RefreshUI(int current, List<TreasureBasedata> list)
        {

            m_Current = current;

            InitItemsView(list);
            
            RefreshProgress(current);
        }

        /// <summary>
        /// The OpenOne button sends 1 to TreasureHuntOper; any other button ID sends 2.
        /// </summary>
        private bool OnOpenClick(IXUIButton sp)
        {
            int nid = (int)sp.ID;
            uint num = 1;
            if (nid == (int)OpenEnum.OpenOne)
            {
                num = 1;
            }
            else
            {
                num = 2;
            }
            doc.TreasureHuntOper(num);
            return true;
        }

        /// <summary>
        /// Returns every pooled item, then places one item per entry under an anchor named "Item" +
        /// line + col.
        /// </summary>
        private void InitItemsView(List<TreasureBasedata> list)
        {
            uiBehaviour.m_ItemPool.ReturnAll(true);
            m_labellist.Clear();
            m_labelid.Clear();

            int col = 0;
            int line = 0;
            for (int i = 0; i < list.Count; i++)
            {
                TreasureBasedata data = list[i];

                if (line < data.line)
                {
                    col = 0;
                    line++;
                }
                GameObject item = uiBehaviour.m_ItemPool.FetchGameObject(false);
                Transform trans = uiBehaviour.m_ItemPanel.Find("Item" + line + col);
                item.transform.parent = trans;
                item.transform.localScale = new Vector3(1, 1, 1);
                item.transform.localPosition = new Vector3(0, 0, 0);

                XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(item, data.itemid, data.itemcount,true);
                IXUISprite icon = item.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
                icon.ID = (uint)data.itemid;
                icon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
                IXUILabel label = item.transform.Find("Times").GetComponent("XUILabel") as IXUILabel;
                label.SetText(data.current + "/" + data.total);
                m_labellist.Add(label);
                m_labelid.Add(data.id);

               GameObject objfx = item.transform.Find("Fx").gameObject;
               // Only items in the first row start with their effect visible.
               if (line == 0)
                  objfx.SetActive(true);                
                else 
                    objfx.SetActive(false);
                col++;
            }
        }

        public void InitProgress()
        {
           

        }

        /// <summary>
        /// Skips all work when called again with the same value. The cache stores the raw argument,
        /// and clamping to 0..m_Total happens afterwards.
        /// </summary>
        public void RefreshProgress(int current)
        {
            if (m_LastCurrent == current)
                return;

            m_LastCurrent = current;

            if (current < 0)
                current = 0;
            if (current > m_Total)
                current = m_Total;
            m_Current = current;

            uiBehaviour.m_NowNumLabel.SetText(current + "");
            
            // Example: with m_Total 2000 and current 2500, current clamps to 2000 and the slider
            // reads 1.0.
            uiBehaviour.m_NumProgress.value = (float)current / m_Total;
            uiBehaviour.m_StarPool.ReturnAll(false);
            // This equals m_Total, since both come from column 0 of the last row.
            int maxNum = m_Starlist[m_Starlist.Count - 1, 0];
            for (int i = 0; i < m_Starlist.Count; i++)
            {
                GameObject star = uiBehaviour.m_StarPool.FetchGameObject(false);
                int num = m_Starlist[i, 0];
                float proportion = num * 1.0f / maxNum;
                // Stars are spread by threshold ratio. With thresholds 500 and 2000, start -300
                // and end 300, the first star sits at -300 + 0.25 * 600 = -150.
                star.transform.localPosition = new Vector3((m_StarStartX + proportion * (m_StarEndX - m_StarStartX)), uiBehaviour.m_StarTpl.localPosition.y, uiBehaviour.m_StarTpl.localPosition.z);
                IXUISprite iconSprite = star.transform.GetComponent("XUISprite") as IXUISprite;
                IXUILabel numlabel1 = star.transform.Find("Num").GetComponent("XUILabel") as IXUILabel;
                numlabel1.SetText(m_TreasChestServer[i, 0] + "-" + m_TreasChestServer[i, 1]);
                IXUITweenTool littleAni = star.transform.Find("Box").GetComponent("XUIPlayTween") as IXUITweenTool;
                IXUILabel numlabel = star.transform.Find("Box/Num1").GetComponent("XUILabel") as IXUILabel;
                numlabel.SetText("x" + m_Starlist[i, 2]);
                if (current < m_Starlist[i, 0])
                {
                    littleAni.ResetTween(true);
                }
                else if (current == m_Starlist[i, 0])
                {
                    littleAni.ResetTween(true);
                }
                else
                {
                    littleAni.ResetTween(true);
                }
                // The row index is stored on the sprite so that a click handler such as OnBoxClick
                // can look the row up again.
                iconSprite.ID = (ulong)i;
            }
        }

        /// <summary>
        /// Shows the item and count of one star row in the shared icon list, placed at the clicked
        /// sprite.
        /// </summary>
        private void OnBoxClick(IXUISprite sp)
        {
            int curstar = (int)sp.ID;
            List<uint> itemid = new List<uint>();
            List<uint> itemcount = new List<uint>();
            itemid.Add((uint)m_Starlist[curstar, 1]);
            itemcount.Add((uint)m_Starlist[curstar, 2]);
            ItemIconListDlg.singleton.Show(itemid, itemcount, false);
            ItemIconListDlg.singleton.SetGlobalPosition(sp.gameObject.transform.position);
        }

        /// <summary>
        /// Tells the server the window is closed; OnHide and OnUnload both send it.
        /// </summary>
        public void CloseTreasureswindow()
        {
            RpcC2M_CloseTreasuresWindow req = new RpcC2M_CloseTreasuresWindow();
            XSingleton<XClientNetwork>.singleton.Send(req);
        }

        public void OpenTreasureswindow()
        {
            RpcC2M_GetTreasuresInfo req = new RpcC2M_GetTreasuresInfo();
            XSingleton<XClientNetwork>.singleton.Send(req);
        }

        /// <summary>
        /// Op 3 asks for today's ranking; any other op asks for the total ranking.
        /// </summary>
        public void QueryRank(int op)
        {
            RpcC2M_ClientQueryRankListNtf req = new RpcC2M_ClientQueryRankListNtf();
            if (op == 3)
            {
                req.oArg.RankType = (uint)XFastEnumIntEqualityComparer<RankeType>.ToInt(RankeType.TreasureTodayRank);
            }
            else
            {
                req.oArg.RankType = (uint)XFastEnumIntEqualityComparer<RankeType>.ToInt(RankeType.TreasureTotalRank);
            }
            XSingleton<XClientNetwork>.singleton.Send(req);
        }

        /// <summary>
        /// The op goes out unchanged. The reply path uses RefreshRewardUI, where 1 selects
        /// Recordlist and anything else selects BigRecordlist.
        /// </summary>
        public void QueryReward(int op)
        {
            RpcC2M_GetTreasuresRecord req = new RpcC2M_GetTreasuresRecord();
            req.oArg.op = (uint)op;
            XSingleton<XClientNetwork>.singleton.Send(req);
        }


        /// <summary>
        /// For any rank type other than the two treasure rankings, ranklist keeps its previous
        /// contents.
        /// </summary>
        public void RefreshRankUI(RankeType type)
        {
            if (type == RankeType.TreasureTodayRank)
                ranklist = doc.TodayRanklist;
            else if (type == RankeType.TreasureTotalRank)
                ranklist = doc.TotalRanklist;

            SetMyRankFrame(doc.MyRankInfo);

            uiBehaviour.m_RecordWrapContent.SetContentCount(0, false);
            // The record list is emptied before the rank count is set, so only one list shows rows
            // at a time.
            uiBehaviour.m_RankWrapContent.SetContentCount(ranklist.Count, false);
        }

        /// <summary>
        /// Hides the player's rank panel, because record tabs have no personal rank.
        /// </summary>
        public void RefreshRewardUI(uint op)
        {
            if (op == 1)
            {
                recordlist = doc.Recordlist;
            }
            else
            {
                recordlist = doc.BigRecordlist;
            }
            uiBehaviour.m_MyRankPanel.gameObject.SetActive(false);
            uiBehaviour.m_RankWrapContent.SetContentCount(0, false);
            uiBehaviour.m_RecordWrapContent.SetContentCount(recordlist.Count, false);
        }

        /// <summary>
        /// Ignores callbacks whose index falls outside the current list, which can happen after the
        /// list shrinks.
        /// </summary>
        private void RankWrapContentUpdate(Transform t, int index)
        {
            if (doc == null || ranklist.Count <= index) return;
            if (index < 0) return;



            SetRankItem(t, ranklist[index]);
        }

        /// <summary>
        /// A null entry or rank 0 means the player is not ranked: only "OutOfRange" shows, and the
        /// method returns before any reward lookup.
        /// </summary>
        private void SetMyRankFrame(TreasureRankData data)
        {
            uiBehaviour.m_MyRankPanel.gameObject.SetActive(true);

            var name = uiBehaviour.m_MyRankPanel.Find("Name").GetComponent("XUILabel") as IXUILabel;
            var num = uiBehaviour.m_MyRankPanel.Find("Times").GetComponent("XUILabel") as IXUILabel;
            var rank3 = uiBehaviour.m_MyRankPanel.Find("Rank3").GetComponent("XUILabel") as IXUILabel;
            var rank1to3 = uiBehaviour.m_MyRankPanel.Find("Rank").GetComponent("XUISprite") as IXUISprite;
            GameObject outofRange = uiBehaviour.m_MyRankPanel.Find("OutOfRange").gameObject;
            Transform reward = uiBehaviour.m_MyRankPanel.Find("Items/ItemTpl");

            if (data == null || data.rank == 0)
            {
                outofRange.SetActive(true);
                reward.gameObject.SetActive(false);
                name.SetVisible(false);
                rank1to3.SetVisible(false);
                num.SetVisible(false);
                rank3.SetVisible(false);
                return;
            }

            outofRange.SetActive(false);
            name.SetVisible(true);
            rank1to3.SetVisible(true);
            num.SetVisible(true);
            rank3.SetVisible(true);

            // Ranks above 3 are shown as text, such as "No.7". Ranks 1 to 3 use the sprite "N1" to
            // "N3" and clear the text.
            if (data.rank > 3)
            {
                rank3.SetText(string.Format("No.{0}", data.rank));
                rank1to3.SetVisible(false);
            }
            else
            {
                rank3.SetText("");
                rank1to3.SetSprite(string.Format("N{0}", data.rank));
            }

            name.SetText(data.name);
            num.SetText(data.count + "");

            // Tab 3 reads reward table 1 and every other tab reads table 2, matching the
            // today/total split in QueryRank.
            int idx = 1;
            if (selectindex == 3)
            {
                idx = 1;
            }
            else
            {
                idx = 2;
            }
            var rowdata = doc.GetTreasueRankReward(idx, data.rank);
            if (rowdata == null)
            {
                reward.gameObject.SetActive(false);
                return;
            }

            reward.gameObject.SetActive(true);
            // Only the first reward row is drawn in the slot; OnMyItemClick lists every row.
            XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(reward.gameObject, (int)rowdata.reward[0, 0], (int)rowdata.reward[0, 1], true);
            IXUISprite icon = reward.gameObject.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
            icon.ID = rowdata.reward[0, 0];
            icon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
        }

        /// <summary>
        /// Unlike SetMyRankFrame, this makes the rank sprite visible again explicitly. Recycled
        /// rows may have hidden it while showing a rank above 3.
        /// </summary>
        private void SetRankItem(Transform t, TreasureRankData data)
        {
            var name = t.Find("Name").GetComponent("XUILabel") as IXUILabel;
            var num = t.Find("Times").GetComponent("XUILabel") as IXUILabel;
            var rank3 = t.Find("Rank3").GetComponent("XUILabel") as IXUILabel;
            var rank1to3 = t.Find("Rank").GetComponent("XUISprite") as IXUISprite;

            if (data.rank > 3)
            {
                rank3.SetText(string.Format("No.{0}", data.rank));
                rank1to3.SetVisible(false);
            }
            else
            {
                rank3.SetText("");
                rank1to3.SetVisible(true);
                rank1to3.SetSprite(string.Format("N{0}", data.rank));
            }

            name.SetText(data.name);
            num.SetText(data.count + "");

            int idx = 1;
            if (selectindex == 3)
            {
                idx = 1;
            }
            else
            {
                idx = 2;
            }
            var rowdata = doc.GetTreasueRankReward(idx, data.rank);
            Transform reward = t.Find("Items/ItemTpl");
            if (rowdata == null)
            {
                reward.gameObject.SetActive(false);
                return;
            }

            reward.gameObject.SetActive(true);
            XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(reward.gameObject, (int)rowdata.reward[0, 0], (int)rowdata.reward[0, 1], true);
            IXUISprite icon = reward.gameObject.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
            icon.ID = rowdata.reward[0, 0];
            icon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
        }

        /// <summary>
        /// Treats the sprite ID as an index into ranklist and lists every reward row for that
        /// entry's rank.
        /// </summary>
        private void OnItemRewardClick(IXUISprite sp)
        {
            int n = (int)sp.ID;

            int idx = 1;
            if (selectindex == 3)
            {
                idx = 1;
            }
            else
            {
                idx = 2;
            }
            var rowdata = doc.GetTreasueRankReward(idx,ranklist[n].rank);

            if (rowdata == null)
            {
                return;
            }

            List<uint> itemids = new List<uint>();
            List<uint> itemnus = new List<uint>();
            for (int i = 0; i < rowdata.reward.Count; i++)
            {
                itemids.Add(rowdata.reward[i, 0]);
                itemnus.Add(rowdata.reward[i, 1]);
            }

            ItemIconListDlg.singleton.Show(itemids, itemnus, false);
            ItemIconListDlg.singleton.SetGlobalPosition(sp.gameObject.transform.position);
        }

        /// <summary>
        /// Looks up the reward for the player's own rank, using the same tab-to-table rule as the
        /// rank rows.
        /// </summary>
        private void OnMyItemClick(IXUISprite sp)
        {
            int idx = 1;
            if (selectindex == 3)
            {
                idx = 1;
            }
            else
            {
                idx = 2;
            }
            var rowdata = doc.GetTreasueRankReward(idx, doc.MyRankInfo.rank);

            if (rowdata == null)
            {
                return;
            }

            List<uint> itemids = new List<uint>();
            List<uint> itemnus = new List<uint>();
            for (int i = 0; i < rowdata.reward.Count; i++)
            {
                itemids.Add(rowdata.reward[i, 0]);
                itemnus.Add(rowdata.reward[i, 1]);
            }

            ItemIconListDlg.singleton.Show(itemids, itemnus, false);
            ItemIconListDlg.singleton.SetGlobalPosition(sp.gameObject.transform.position);
        }

        /// <summary>
        /// Applies the same bounds guard as RankWrapContentUpdate, but for recordlist.
        /// </summary>
        private void RecordWrapContentUpdate(Transform t, int index)
        {
            if (doc == null || recordlist.Count <= index) return;
            if (index < 0) return;



            SetRecordItem(t, recordlist[index]);
        }

        private void SetRecordItem(Transform t, TreasureRecordData data)
        {
            var name = t.Find("Name").GetComponent("XUILabel") as IXUILabel;
            // Big draws and ordinary draws use different localized templates, and both take the
            // player name as argument {0}.
            if (data.isbig == true)
            {
                name.SetText(string.Format(XStringDefineProxy.GetString("TreasureRecordTips2"), data.name));
            }
            else
            {
                name.SetText(string.Format(XStringDefineProxy.GetString("TreasureRecordTips1"), data.name));
            }

            Transform item = t.Find("Items/ItemTpl");
            XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(item.gameObject, (int)data.itemid, (int)data.itemcount, true);
            IXUISprite icon = item.gameObject.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite;
            icon.ID = (uint)data.itemid;
            icon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
        }

        /// <summary>
        /// Hands the drawn rewards to the handler created in Init.
        /// </summary>
        public void ShowResultUI(List<TreasureRewardData> item)
        {
            m_rewardhandler.ShowResultFrame(item);
        }

        /// <summary>
        /// Holds the last effect object switched on. Each timer gets its own object as the
        /// argument, so an earlier timer still hides the right slot.
        /// </summary>
        private GameObject m_selectfx;
        /// <summary>
        /// Lights "Fx1" on every slot whose id matches and schedules HideItemFx with a delay of 5
        /// to switch it off again.
        /// </summary>
        public void ReMindOneLight(int id)
        {
            for (int i = 0; i < m_labelid.Count; i++)
            {
                if (m_labelid[i] == id)
                {
                    GameObject selectlight = m_labellist[i].gameObject.transform.parent.gameObject.transform.Find("Fx1").gameObject;
                    selectlight.SetActive(true);
                    m_selectfx = selectlight;
                    XSingleton<XTimerMgr>.singleton.SetTimer(5, HideItemFx, m_selectfx);
                }
            }
        }

        private void HideItemFx(object o)
        {
            (o as GameObject).SetActive(false);
        }

        /// <summary>
        /// Local countdown, kept in step with doc.LeftTime by SetLeftTime.
        /// </summary>
        XElapseTimer m_AutoRefreshTimeET = new XElapseTimer();
        bool m_AutoRefresh = false;

        /// <summary>
        /// Resyncs only when the drift exceeds 3. For example, local 100.5 against server 102 keeps
        /// ticking, while server 110 resets the countdown to 110.
        /// </summary>
        void SetLeftTime()
        {
            if (Math.Abs(m_AutoRefreshTimeET.LeftTime - (float)doc.LeftTime) > 3)
            {
                m_AutoRefreshTimeET.LeftTime = (float)doc.LeftTime;
            }

            UpdateLeftTime();
        }

        /// <summary>
        /// Advances the timer and writes the formatted time. When it reaches zero it clears the
        /// label and stops OnUpdate from calling this again.
        /// </summary>
        void UpdateLeftTime()
        {
            m_AutoRefreshTimeET.Update();

            if (m_AutoRefreshTimeET.LeftTime > 0)
            {
                m_AutoRefresh = true;

                uiBehaviour.m_ResetTimeLabel.SetText(XSingleton<UiUtility>.singleton.TimeFormatString((int)m_AutoRefreshTimeET.LeftTime, 2, 3, 4, false, true));
            }
            else
            {
                m_AutoRefresh = false;
                uiBehaviour.m_ResetTimeLabel.SetText(string.Empty);
            }
        }


        /// <summary>
        /// Hides the result frame only if it is currently visible.
        /// </summary>
        public void OnHideFiveView()
        {
            if (m_rewardhandler.IsVisible())
            {
                m_rewardhandler.SetVisible(false);
            }
        }
    }
}
