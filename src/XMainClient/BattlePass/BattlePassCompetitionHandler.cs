/*
 * Shows the season tasks for one week at a time, with week tabs and a panel for experience
 * progress. OnShow builds the week tabs from the document's MaxWeek and OpenWeek, selects week 1
 * and requests season task info. Refresh redraws the experience panel and the current week's tasks
 * from the document's current data. The tasks are copied into CurTaskList, and the wrap content
 * fills each visible row from that list by index. CurrWeek, CurTaskList and IsResetPostion are
 * shared between the tab handler, the row filler and the fetch handler.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UILib;
using TALNEVEX;
using XUtliPoolLib;

namespace XMainClient.UI
{
    public class BattlePassCompetitionHandler : DlgHandlerBase
    {
        protected override string FileName
        {
            get
            {
                return "GameSystem/BattlePass/BattlePasCompetitionFrame";
            }
        }
        private XUIPool m_WeekPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

        private XBattlePassDocument _doc;

        private IXUISprite m_Bar;
        private IXUISprite m_Icon;
        private IXUILabel m_Num;
        private IXUISprite m_TextureBook;

        private Transform m_LeftFrame;

        private IXUIScrollView m_TaskScollView;
        private IXUIWrapContent m_TaskWrapContent;

        private IXUIScrollView m_WeekScollView;
        private IXUIList m_WeekList;

        /// <summary>
        /// Tasks from the document's TargetTaskList whose row.Week equals CurrWeek, kept in
        /// document order. Wrap content row index i shows element i.
        /// </summary>
        private List<BattlePassTaskData> CurTaskList = new List<BattlePassTaskData>();
        /// <summary>
        /// Maps week number (1..MaxWeek) to its tab checkbox. RefreshWeekList rebuilds it, and
        /// Refresh looks up CurrWeek in it, so that key has to exist.
        /// </summary>
        private Dictionary<uint, IXUICheckBox> WeekBox = new Dictionary<uint, IXUICheckBox>();
        private Dictionary<uint, GameObject> TabRedPoint = new Dictionary<uint, GameObject>();
        private uint CurrWeek = 0;

        /// <summary>
        /// Decides whether the next RefreshTaskList scrolls the task list back to the top. OnShow
        /// and week changes set it. Fetching a reward clears it so the player's place is kept.
        /// </summary>
        private bool IsResetPostion = true;

        protected override void Init()
        {
            base.Init();
            _doc = XBattlePassDocument.Doc;
            // Registers this handler in the document's CompetitionHandler field.
            _doc.CompetitionHandler = this;

            m_Bar = PanelObject.transform.Find("Left/Texture_book/bar").GetComponent("XUISprite") as IXUISprite;
            m_Icon = PanelObject.transform.Find("Left/icon/icon").GetComponent("XUISprite") as IXUISprite;
            m_Num = PanelObject.transform.Find("Left/icon/num").GetComponent("XUILabel") as IXUILabel;
            m_TextureBook = PanelObject.transform.Find("Left/Texture_book").GetComponent("XUISprite") as IXUISprite;
            m_LeftFrame = this.PanelObject.transform.Find("Left");
            // The left panel stays hidden until RefreshMiniInfo has filled it with data.
            m_LeftFrame.gameObject.SetActive(false);

            m_TaskScollView = PanelObject.transform.Find("Right/TaskList").GetComponent("XUIScrollView") as IXUIScrollView;
            m_TaskWrapContent = PanelObject.transform.Find("Right/TaskList/WrapContent").GetComponent("XUIWrapContent") as IXUIWrapContent;

            m_WeekScollView = PanelObject.transform.Find("Right/ScrollView").GetComponent("XUIScrollView") as IXUIScrollView;
            m_WeekList = PanelObject.transform.Find("Right/ScrollView/Grid").GetComponent("XUIList") as IXUIList;
            Transform tpl = PanelObject.transform.Find("Right/ScrollView/Grid/Tpl");
            m_WeekPool.SetupPool(tpl.parent.gameObject, tpl.gameObject, 5, false);
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();

            m_TaskWrapContent.RegisterItemUpdateEventHandler(OnTaskWrapContentUpdate);
        }

        protected override void OnShow()
        {
            base.OnShow();

            // The tabs are rebuilt before CurrWeek is set to 1, because rebuilding refills WeekBox
            // with keys 1..MaxWeek.
            IsResetPostion = true;
            RefreshWeekList();
            CurrWeek = 1;
            m_WeekScollView.ResetPosition();

            _doc.ReqTaskInfo(BattlePassTaskEnum.Season, false);
        }

        public override void StackRefresh()
        {
            // Only task info is requested again here. The week tabs and CurrWeek keep their state.
            _doc.ReqTaskInfo(BattlePassTaskEnum.Season, false);
        }

        protected override void OnHide()
        {
            base.OnHide();
        }

        public override void OnUnload()
        {
            base.OnUnload();
        }

        #region refresh 

        public void Refresh()
        {
            RefreshMiniInfo();

            // If the current week's tab is already checked, the task list and red points are
            // redrawn here. Otherwise the tab is force-checked instead.
            if (WeekBox[CurrWeek].bChecked)
            {
                RefreshTaskList(true);
            }
            else
            {
                WeekBox[CurrWeek].ForceSetFlag(true);
            }
        }

        private void RefreshMiniInfo()
        {
            if (_doc.Type == BattlePassType.kBattlePass_Free)
            {
                m_TextureBook.SetSprite("book01_big");
            }
            else
            {
                m_TextureBook.SetSprite("book02_big");
            }

            // Multiplying by 1.0f first forces floating-point division, so 30 experience of 100
            // fills 0.3 of the bar instead of a truncated 0.
            m_Bar.SetFillAmount(1.0f * _doc.Exp / _doc.BattlePassExpPerLevel);
            m_Num.SetText(XSingleton<XCommon>.singleton.StringCombine(_doc.Exp.ToString(), "/", _doc.BattlePassExpPerLevel.ToString()));

            if (!m_LeftFrame.gameObject.activeSelf)
            {
                m_LeftFrame.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// When server is true, the tab red points are also recomputed from the task statuses. Week
        /// clicks pass false because switching weeks changes no status.
        /// </summary>
        public void RefreshTaskList(bool server = true)
        {
            CurTaskList.Clear();
            for (int i = 0; i < _doc.TargetTaskList.Count; ++i)
            {
                if (_doc.TargetTaskList[i].row.Week == this.CurrWeek)
                {
                    CurTaskList.Add(_doc.TargetTaskList[i]);
                }
            }
            if(server)
                RefreshRedPoint();
            // Setting the count makes the wrap content call OnTaskWrapContentUpdate for each
            // visible row.
            m_TaskWrapContent.SetContentCount(CurTaskList.Count, false);
            if (IsResetPostion)
            {
                m_TaskScollView.ResetPosition();
            }
        }

        void OnTaskWrapContentUpdate(Transform t, int index)
        {
            if (index < 0 || index >= CurTaskList.Count)
            {
                return;
            }

            BattlePassTaskData taskData = CurTaskList[index];
            if (taskData == null)
            {
                return;
            }

            IXUILabel titleLabel = t.Find("Title").GetComponent("XUILabel") as IXUILabel;
            IXUILabel numLabel = t.Find("num").GetComponent("XUILabel") as IXUILabel;
            titleLabel.SetText(taskData.row.Title);

            if (!string.IsNullOrEmpty(taskData.row.Condition))
            {
                numLabel.SetVisible(true);
                // The target count is the last '='-separated field of Condition. For example,
                // "x=5" with progress 2 shows "2/5".
                string[] conditions = taskData.row.Condition.Split('=');
                int times = Int32.Parse(conditions[conditions.Length - 1]);
                numLabel.SetText(XSingleton<XCommon>.singleton.StringCombine(taskData.progress.ToString(), "/", times.ToString()));
            }
            else
            {
                numLabel.SetVisible(false);
            }
            // Runs at least ten times and stops at the first missing ItemTpl slot. With 2 rewards,
            // ItemTpl1 and ItemTpl2 show the rewards, ItemTpl3 shows the task's Exp as the level
            // item, and later slots are hidden.
            for (int i = 0; i < Math.Max(taskData.row.Reward.Count, 10); ++i)
            {
                Transform tpl = t.Find("Grid/ItemTpl" + (i + 1));
                if (tpl == null)
                {
                    break;
                }
                int itemID, itemNum;
                if (i < taskData.row.Reward.Count)
                {
                    tpl.gameObject.SetActive(true);
                    itemID = (int)taskData.row.Reward[i, 0];
                    itemNum = (int)taskData.row.Reward[i, 1];
                }
                else if (i == taskData.row.Reward.Count)
                {
                    itemID = _doc.BattlePassLevelItem;
                    itemNum = (int)taskData.row.Exp;
                    tpl.gameObject.SetActive(true);
                }
                else 
                {
                    tpl.gameObject.SetActive(false);
                    continue;
                }
                XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(tpl.gameObject, itemID, itemNum, false);
                IXUISprite iconSp = tpl.Find("Icon").GetComponent("XUISprite") as IXUISprite;
                // The icon ID carries the item ID that OnItemClick uses.
                iconSp.ID = (ulong)(uint)itemID;
                iconSp.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
            }

            IXUIButton fetchBtn = t.Find("btn").GetComponent("XUIButton") as IXUIButton;
            GameObject fetchedObj = t.Find("Fetched").gameObject;
            IXUILabel linkBtn = t.Find("LinkTo").GetComponent("XUILabel") as IXUILabel;

            // Wrap content rows are reused for different tasks, so all three state widgets are
            // hidden first and only the one that matches the status is shown again.
            fetchBtn.SetVisible(false);
            fetchedObj.SetActive(false);
            linkBtn.SetVisible(false);

            // Status 0 shows the link label, 1 shows the fetch button carrying the task Id, and 2
            // shows the fetched mark. Any other value shows none of them.
            if (taskData.status == 0)
            {
                linkBtn.SetVisible(true);
                linkBtn.ID = taskData.row.SysID;
                // With SysID 0 there is no system to open, so only a tip text is shown and the
                // label's click handler is cleared.
                if (taskData.row.SysID == 0)
                {
                    linkBtn.SetText(XStringDefineProxy.GetString("BattlePassTaskTips1"));
                    linkBtn.RegisterLabelClickEventHandler(null);
                }
                else
                {
                    linkBtn.SetText(XStringDefineProxy.GetString("BattlePassTaskTips2"));
                    linkBtn.RegisterLabelClickEventHandler(OnUnCompleteClick);
                }
            }
            else if (taskData.status == 1)
            {
                fetchBtn.ID = taskData.Id;
                fetchBtn.SetVisible(true);
                fetchBtn.RegisterClickEventHandler(FetchTaskReward);
            }
            else if (taskData.status == 2)
            {
                fetchedObj.SetActive(true);
            }
        }

        private bool FetchTaskReward(IXUIButton btn)
        {
            _doc.ReqTaskReward((uint)btn.ID);
            // Keeps the scroll position on the next task list refresh instead of jumping back to
            // the top.
            IsResetPostion = false;
            return true;
        }

        private void OnUnCompleteClick(IXUILabel label)
        {
            // The label ID carries the task's SysID, which OnTaskWrapContentUpdate set.
            int sys = (int)label.ID;

            if (XSingleton<XGameSysMgr>.singleton.IsSystemOpen(sys))
            {
                XSingleton<XGameSysMgr>.singleton.OpenSystem(sys);
            }
            else
            {
                // For a system that is still locked, the player sees the level that unlocks it
                // instead of the system itself.
                int level = XSingleton<XGameSysMgr>.singleton.GetSysOpenLevel(sys);
                XSingleton<UiUtility>.singleton.ShowSystemTip(string.Format(XStringDefineProxy.GetString("BattlePassTaskTips3"), level), "fece00");
            }
        }

        private void RefreshWeekList()
        {
            WeekBox.Clear();
            TabRedPoint.Clear();
            // All pooled tabs are returned before MaxWeek tabs are fetched again, so repeated
            // shows don't pile up tabs.
            m_WeekPool.ReturnAll(false);

            for (int i = 1; i <= _doc.MaxWeek; ++i)
            {
                GameObject obj = m_WeekPool.FetchGameObject(false);
                IXUICheckBox box = obj.transform.GetComponent("XUICheckBox") as IXUICheckBox;
                GameObject lockFrame = obj.transform.Find("lock").gameObject;
                GameObject passFrame = obj.transform.Find("pass").gameObject;
                GameObject nopassFrame = obj.transform.Find("Nopass").gameObject;
                IXUILabel nameLabel = obj.transform.Find("nameBg/name").GetComponent("XUILabel") as IXUILabel;
                nameLabel.SetText(XStringDefineProxy.GetString("BattlePassWeek" + i));

                GameObject redPoint = obj.transform.Find("Reddot").gameObject;
                redPoint.SetActive(false);

                box.ID = (uint)i;
                // Example with OpenWeek 3 and MaxWeek 5: weeks 1–2 are enabled and show pass, week
                // 3 is enabled and shows Nopass, and week 4 is locked with Nopass. Week 5 is
                // locked and shows neither frame, because the last week always hides both.
                if (_doc.OpenWeek >= i)
                {
                    nameLabel.SetVisible(true);
                    box.SetEnable(true);
                    lockFrame.SetActive(false);
                    nopassFrame.SetActive(false);
                    passFrame.SetActive(true);
                    if (_doc.OpenWeek == i)
                    {
                        nopassFrame.SetActive(true);
                        passFrame.SetActive(false);
                    }
                }
                else
                {
                    nameLabel.SetVisible(false);
                    box.SetEnable(false);
                    lockFrame.SetActive(true);
                    nopassFrame.SetActive(true);
                    passFrame.SetActive(false);
                }
                if(i==_doc.MaxWeek)
                {
                    nopassFrame.SetActive(false);
                    passFrame.SetActive(false);
                }
                box.RegisterOnCheckEventHandler(OnWeekClick);
                WeekBox.Add((uint)i, box);
                TabRedPoint.Add((uint)i, redPoint);
            }
            m_WeekList.Refresh();
            m_TaskScollView.ResetPosition();
        }

        private bool OnWeekClick(IXUICheckBox box)
        {
            // The check handler also fires for the box being unchecked. Only the newly checked box
            // changes the week.
            if (!box.bChecked)
            {
                return false;
            }
            uint week = (uint)box.ID;
            CurrWeek = week;
            IsResetPostion = true;
            RefreshTaskList(false);
            return true;
        }

        private void RefreshRedPoint()
        {
            // Indexed directly by row.Week, so slot 0 is unused and weeks 1–19 fit.
            bool[] doFetch = new bool[20];
            Array.Clear(doFetch, 0, 20);
            for (int i = 0; i < _doc.TargetTaskList.Count; ++i)
            {
                BattlePassTaskData taskData = _doc.TargetTaskList[i];
                if (taskData.status == 1)
                {
                    doFetch[taskData.row.Week] = true;
                }
            }

            // Red points are updated only for unlocked tabs, up to the smaller of MaxWeek and
            // OpenWeek. Locked tabs keep the hidden state set in RefreshWeekList.
            for (int i = 1; i <= Math.Min(_doc.MaxWeek, _doc.OpenWeek); ++i)
            {
                GameObject go = TabRedPoint[(uint)i];
                if (go != null)
                {
                    go.SetActive(doFetch[i]);
                }
            }
        }
        #endregion
    }
}
