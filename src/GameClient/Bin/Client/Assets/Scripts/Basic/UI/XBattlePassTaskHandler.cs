/*
 * Drives the battle pass task panel, which has two tabs (daily and weekly) and a scrolling list of
 * tasks. Init looks up the widgets, builds the tab checkboxes from a pool and registers the
 * handler on the shared XBattlePassDocument. Selecting a tab stores CurrType and asks the document
 * for that tab's tasks. The public Refresh then updates the tab red points, the exp bar and the
 * list row count, and the wrap content fills each visible row from _doc.TargetTaskList.
 * IsResetPostion decides whether a list refresh scrolls back to the top; claiming a reward clears
 * it so the list keeps its place.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using UILib;
using TALNEVEX;
using XUtliPoolLib;

// 通行证：任务
namespace XMainClient.UI
{
	public class BattlePassTaskHandler : DlgHandlerBase
	{
        /// <summary>
        /// Shared document holding the task list, the exp values and the red-point flags that every
        /// refresh here reads.
        /// </summary>
        private XBattlePassDocument _doc;
        /// <summary>
        /// The tab last selected; StackRefresh asks for this type again when the panel returns to
        /// the top of the stack.
        /// </summary>
        private BattlePassTaskEnum CurrType = BattlePassTaskEnum.Daily;
        private IXUISprite m_Bar;
        private IXUISprite m_Icon;
        private IXUILabel m_Num;
        private IXUISprite m_TextureBook;
        private Transform m_LeftFrame;
        private IXUIScrollView m_TaskScollView;
        private IXUIWrapContent m_TaskWrapContent;

        protected override string FileName
        {
            get
            {
                return "GameSystem/BattlePass/BattlePasTaskFrame";
            }
        }

        protected override void Init()
        {
            base.Init();
            _doc = XBattlePassDocument.Doc;
            // Gives the document a reference back to this handler.
            _doc.TaskHandler = this;
            // Component
            m_Bar = PanelObject.transform.Find("Left/Texture_book/bar").GetComponent("XUISprite") as IXUISprite;
            m_Icon = PanelObject.transform.Find("Left/icon/icon").GetComponent("XUISprite") as IXUISprite;
            m_Num = PanelObject.transform.Find("Left/icon/num").GetComponent("XUILabel") as IXUILabel;
            m_TextureBook = PanelObject.transform.Find("Left/Texture_book").GetComponent("XUISprite") as IXUISprite;
            m_LeftFrame = PanelObject.transform.Find("Left");
            // The exp and book area stays hidden until RefreshMiniInfo first fills it, so it never
            // shows empty values.
            m_LeftFrame.gameObject.SetActive(false);
            m_TaskScollView = PanelObject.transform.Find("Right/ScrollView").GetComponent("XUIScrollView") as IXUIScrollView;
            m_TaskWrapContent = PanelObject.transform.Find("Right/ScrollView/WrapContent").GetComponent("XUIWrapContent") as IXUIWrapContent;
            // Pool
            Transform itemTpl = PanelObject.transform.Find("Right/TabTpl");
            // Tabs are pooled copies of the TabTpl template and are parented to the template's
            // parent.
            m_TabPool.SetupPool(itemTpl.parent.gameObject, itemTpl.gameObject, (uint)5, false);
            // 初始化
            InitTabs();
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
            // The wrap content calls OnTaskWrapContentUpdate with a recycled row and the data
            // index it must show.
            m_TaskWrapContent.RegisterItemUpdateEventHandler(OnTaskWrapContentUpdate);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Every show starts at the top of the list.
            IsResetPostion = true;
            if(TabDic.ContainsKey(BattlePassTaskEnum.Daily))
            {
                // Checks the daily tab and calls OnTabClick directly, so the daily task request is
                // made on every show.
                TabDic[BattlePassTaskEnum.Daily].bChecked = true;
                OnTabClick(TabDic[BattlePassTaskEnum.Daily]);
            }
            
        }

        public override void StackRefresh()
        {
            // Only sends a request; IsResetPostion keeps whatever value it had, so a refresh after
            // a claim does not jump to the top.
            _doc.ReqTaskInfo(CurrType, false);
        }

        protected override void OnHide()
        {
            base.OnHide();
        }

        public override void OnUnload()
        {
            base.OnUnload();
        }

        XUIPool m_TabPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        private void InitTabs()
        {
            TabDic.Clear();
            TabRedPointDic.Clear();
            // Tabs are laid out in a row from the template position; with width 120, tab 1 sits at
            // TplPos and tab 2 at TplPos + (120, 0).
            Vector3 pos = m_TabPool.TplPos;
            float width = m_TabPool.TplWidth;
            m_TabPool.ReturnAll(false);
            for (int i = 1; i <= 2; ++i)
            {
                GameObject go = m_TabPool.FetchGameObject(false);
                go.transform.localPosition = pos + new Vector3((i - 1) * width, 0);

                IXUICheckBox itemcheckbox = go.transform.Find("bg").GetComponent("XUICheckBox") as IXUICheckBox;
                IXUILabel label = go.transform.Find("bg/TextLabel").GetComponent("XUILabel") as IXUILabel;
                IXUILabel selectLabel = go.transform.Find("bg/SelectedTextLabel").GetComponent("XUILabel") as IXUILabel;
                GameObject redpointGo = go.transform.Find("bg/RedPoint").gameObject;
                redpointGo.SetActive(false);
                // Title keys are BattlePassTaskTitle1 and BattlePassTaskTitle2. The same text goes
                // on the normal and selected labels.
                label.SetText(XStringDefineProxy.GetString(string.Format("BattlePassTaskTitle{0}", i)));
                selectLabel.SetText(XStringDefineProxy.GetString(string.Format("BattlePassTaskTitle{0}", i)));
                // The checkbox ID carries the loop index, and OnTabClick casts it back to
                // BattlePassTaskEnum. Tab i is stored under (BattlePassTaskEnum)i in both
                // dictionaries, and RefreshRedPoint reads the Daily and Week entries.
                itemcheckbox.ID = ((ulong)i);
                itemcheckbox.RegisterOnCheckEventHandler(OnTabClick);
                TabDic.Add((BattlePassTaskEnum)i, itemcheckbox);
                TabRedPointDic.Add((BattlePassTaskEnum)i, redpointGo);
            }
        }
        private bool OnTabClick(IXUICheckBox box)
        {
            // The event also fires for the box being unchecked; only the newly checked box sends a
            // request.
            if (!box.bChecked)
            {
                return false;
            }
            // Switching tabs scrolls the new list back to the top.
            IsResetPostion = true;
            BattlePassTaskEnum type = (BattlePassTaskEnum)box.ID;
            CurrType = type;
            _doc.ReqTaskInfo(type, false);
            return true;
        }

        private List<BattlePassTaskData> TargetList = new List<BattlePassTaskData>();
        private Dictionary<BattlePassTaskEnum, IXUICheckBox> TabDic = new Dictionary<BattlePassTaskEnum, IXUICheckBox>();
        private Dictionary<BattlePassTaskEnum, GameObject> TabRedPointDic = new Dictionary<BattlePassTaskEnum, GameObject>();

        public void Refresh()
        {
            // Red points, the header and then the list are redrawn from the document's current
            // data.
            RefreshRedPoint();
            RefreshMiniInfo();
            RefreshTaskList();
        }
        /// <summary>
        /// 刷新小信息
        /// </summary>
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
            // Fill is the current exp over exp per level, cast to float first; Exp 30 with 100 per
            // level gives 0.3 and the label reads "30/100".
            m_Bar.SetFillAmount((float)_doc.Exp / _doc.BattlePassExpPerLevel);
            m_Num.SetText(XSingleton<XCommon>.singleton.StringCombine(_doc.Exp.ToString(), "/", _doc.BattlePassExpPerLevel.ToString()));
            if (!m_LeftFrame.gameObject.activeSelf)
            {
                m_LeftFrame.gameObject.SetActive(true);
            }
        }
        bool IsResetPostion = true;
        private void RefreshTaskList()
        {
            // Setting the count makes the wrap content call OnTaskWrapContentUpdate for the
            // visible rows.
            m_TaskWrapContent.SetContentCount(_doc.TargetTaskList.Count, false);
            if (IsResetPostion)
            {
                m_TaskScollView.ResetPosition();
            }
        }


        private void OnTaskWrapContentUpdate(Transform t, int index)
        {
            // Ignores indexes outside the current task list.
            if(index < 0 || index >= _doc.TargetTaskList.Count)
            {
                return;
            }
            BattlePassTaskData data = _doc.TargetTaskList[index];
            if(data == null)
            {
                return;
            }
            IXUILabel titleLabel = t.Find("Title").GetComponent("XUILabel") as IXUILabel;
            IXUILabel conLabel = t.Find("num").GetComponent("XUILabel") as IXUILabel;
            titleLabel.SetText(data.row.Title);
            if(!string.IsNullOrEmpty(data.row.Condition))
            {
                conLabel.SetVisible(true);
                // The target is the number after the last '='. A condition "x=5" with progress 3
                // shows "3/5". A last segment that is not an integer makes int.Parse throw.
                string[] s = data.row.Condition.Split('=');
                int target = int.Parse(s[s.Length - 1]);
                conLabel.SetText(XSingleton<XCommon>.singleton.StringCombine(data.progress.ToString(), "/", target.ToString()));
            }
            else
            {
                conLabel.SetVisible(false);
            }
            // Slots run up to the larger of the reward count and 10, and stop at the first missing
            // ItemTplN. With 2 rewards, slots 1 and 2 show rewards, slot 3 shows the level item
            // with the task's Exp as its count, and the rest are hidden.
            for (int i = 0; i < Math.Max(data.row.Reward.Count, 10); i++)
            {
                Transform itemTra = t.Find(string.Format("Grid/ItemTpl{0}", i + 1));
                if (itemTra == null)
                {
                    break;
                }
                int itemId;
                int itemCount;
                if(i < data.row.Reward.Count)
                {
                    itemTra.gameObject.SetActive(true);
                    // Each reward row holds the item id in column 0 and the count in column 1.
                    itemId = (int)data.row.Reward[i, 0];
                    itemCount = (int)data.row.Reward[i, 1];
                }
                else if(i == data.row.Reward.Count)
                {
                    itemId = _doc.BattlePassLevelItem;
                    itemCount = (int)data.row.Exp;
                    itemTra.gameObject.SetActive(true);
                }
                else
                {
                    itemTra.gameObject.SetActive(false);
                    continue;
                }
                
                XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(itemTra.gameObject, itemId, itemCount, false);
                IXUISprite spr = itemTra.Find("Icon").GetComponent("XUISprite") as IXUISprite;
                // The icon's ID stores the item id so the shared OnItemClick handler knows which
                // item to show.
                spr.ID = ((ulong)(uint)itemId);
                spr.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);

            }
            IXUIButton StateBtn = t.Find("btn").GetComponent("XUIButton") as IXUIButton;
            GameObject Fetchgo = t.Find("Fetched").gameObject;
            IXUILabel linkLabel = t.Find("LinkTo").GetComponent("XUILabel") as IXUILabel;
            // Rows are recycled, so all three state widgets are hidden before the current state
            // turns one on.
            StateBtn.SetVisible(false);
            Fetchgo.SetActive(false);
            linkLabel.SetVisible(false);
            // 按照状态刷新任务
            if(data.status == (uint)BattlePassTaskState.UN_COMPLETE)
            {
                linkLabel.SetVisible(true);
                linkLabel.ID = data.row.SysID;
                // A SysID of 0 means there is no system to jump to: the row shows a plain tip and
                // its click handler is cleared.
                if(data.row.SysID == 0)
                {
                    linkLabel.SetText(XStringDefineProxy.GetString("BattlePassTaskTips1"));
                    linkLabel.RegisterLabelClickEventHandler(null);
                }
                else
                {
                    linkLabel.SetText(XStringDefineProxy.GetString("BattlePassTaskTips2"));
                    linkLabel.RegisterLabelClickEventHandler(OnUnCompleteClick);
                }
            }
            else if(data.status == (uint)BattlePassTaskState.COMPLETE)
            {
                // The button ID holds the task id that FetchTaskReward sends to the server.
                StateBtn.ID = data.Id;
                StateBtn.SetVisible(true);
                StateBtn.RegisterClickEventHandler(FetchTaskReward);
            }
            else if(data.status == (uint)BattlePassTaskState.END)
            {
                Fetchgo.SetActive(true);
            }
        }

        private bool FetchTaskReward(IXUIButton btn)
        {
            _doc.ReqTaskReward((uint)btn.ID);
            // The list refresh that follows the claim keeps the current scroll position.
            IsResetPostion = false;
            return true;
        }

        private void OnUnCompleteClick(IXUILabel label)
        {
            // The label ID was set to the task row's SysID.
            int sysId = (int)label.ID;
            if(XSingleton<XGameSysMgr>.singleton.IsSystemOpen(sysId))
            {
                XSingleton<XGameSysMgr>.singleton.OpenSystem(sysId);
            }
            else
            {
                // For a closed system, a tip shows the level at which it opens.
                int openLv = XSingleton<XGameSysMgr>.singleton.GetSysOpenLevel(sysId);
                XSingleton<UiUtility>.singleton.ShowSystemTip(string.Format(XStringDefineProxy.GetString("BattlePassTaskTips3"), openLv), "fece00");
            }
        }

        private void RefreshRedPoint()
        {
            // Each tab's red point follows the document's daily and weekly flags.
            TabRedPointDic[BattlePassTaskEnum.Daily].SetActive(_doc.DailyTaskRedPoint);
            TabRedPointDic[BattlePassTaskEnum.Week].SetActive(_doc.WeekTaskRedPoint);
        }
	}
}
