/*
 * A full-screen recruitment dialog with up to four tabs. The letter tab shows the player's recruit
 * code, a recruit-count slider and milestone chests. Two task tabs list per-day tasks with their
 * reward items and progress, and the fourth tab takes an invite code. Init binds the dialog to
 * XInviteCodeEventDocument and loads its config, and OnShow resets the day and calls ReqInfo.
 * SetupUI builds the tab strip from the recruit systems that are open, then draws the selected tab
 * through SetupTabUI. SetupTabUI stores currentTabID and taskType before any panel method reads
 * them, and task rows take their progress and state from XTempActivityDocument under activity 501.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XUtliPoolLib;
using UILib;
using XMainClient.UI.UICommon;
namespace XMainClient.UI
{
    /// <summary>
    /// The dialog's state lives in currentTabID, taskType and mDay, and SetupTaskTab reads all
    /// three, so they must be set before it runs.
    /// </summary>
    internal class AssemblyDlg : UICommon.DlgBase<AssemblyDlg, AssemblyBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "Overseas/AssemblyDlg";
            }
        }

        /// <summary>
        /// Ties the dialog to the XSys_Recruit_Main system id.
        /// </summary>
        public override int sysid
        {
            get
            {
                return (int)XSysDefine.XSys_Recruit_Main;
            }
        }

        /// <summary>
        /// These overrides only report fixed flags, and the base class decides what they do to
        /// menus and the dialog stack.
        /// </summary>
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

        protected override void Init()
        {
            base.Init();
            // currentTabID is reset only here, not in OnShow, so later shows reopen on the tab
            // that was last selected.
            this.currentTabID = 0U;
            this.m_doc = XDocuments.GetSpecificDocument<XInviteCodeEventDocument>(XInviteCodeEventDocument.uuID);
            // Gives the document a reference back to this dialog before its config is loaded.
            this.m_doc.view = this;
            this.m_doc.LoadConfig();
        }

        public override bool fullscreenui
        {
            get
            {
                return true;
            }
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Every show starts on day one, and task lists are indexed by this 1-based day number.
            this.mDay = 1;
            // Asks for fresh data; the panels themselves are drawn by SetupUI, not here.
            m_doc.ReqInfo();
        }

        protected override void OnHide()
        {
            base.OnHide();
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
            // Only the fixed buttons are bound here. Tab checkboxes, day buttons, task buttons and
            // chests get their handlers later, when their data is drawn.
            this.uiBehaviour.m_Close.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnCloseClick));
            this.uiBehaviour.m_Shop.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnShopClick));
            this.uiBehaviour.m_Friend.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnFriendClick));
            this.uiBehaviour.InputButton.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnInputClick));
            this.uiBehaviour.LetterShareTex.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(OnShareTexClick));
            this.uiBehaviour.LetterShareImg.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(OnShareImgClick));
        }

        public void OnCloseClick(IXUISprite sp)
        {
            DlgBase<AssemblyDlg, AssemblyBehaviour>.singleton.SetVisible(false, true);
        }

        public void OnShopClick(IXUISprite sp)
        {
            m_doc.OpenShop();
        }

        public void OnFriendClick(IXUISprite sp)
        {
            DlgBase<AssemblyFriendsDlg , AssemblyFriendsBehaviour >.singleton .SetVisibleWithAnimation (true , null);
        }

        public void SetupDayTab()
        {
            // Recycles the previous day buttons first, so a task type without days ends with no
            // buttons instead of stale ones.
            this.uiBehaviour.DayPool.ReturnAll(false);

            // Task type 1 has no day tabs; SetupTaskTab pins it to day 1 instead.
            if (taskType == 1)
            {
                return;
            }

            // Days run from 1 to TaskDayMax inclusive. Each button's ID is its day number, which
            // OnDayClick copies into mDay.
            for (int i = 1; i <= m_doc.TaskDayMax; i++)
            {
                GameObject clone = this.uiBehaviour.DayPool.FetchGameObject(false);
                IXUISprite itemBtn = clone.transform.Find("Bg").GetComponent<IXUISprite>();
                itemBtn.ID = (ulong)((long)i);
                itemBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnDayClick));
                // Buttons step 80 units right of the template, so day 1 sits at +80 and day 3 at
                // +240, and the template's own spot stays empty.
                clone.transform.localPosition = this.uiBehaviour.DayPool._tpl.transform.localPosition + new Vector3(80 * i, 0, 0);
                // The normal and selected labels get the same text, with {0} replaced by the day
                // number.
                clone.transform.Find("Bg/TextLabel").GetComponent<IXUILabel>().SetText(XStringDefineProxy.GetString("AssemblyDlgDayDes").Replace("{0}", i.ToString()));
                clone.transform.Find("Bg/SelectedTextLabel").GetComponent<IXUILabel>().SetText(XStringDefineProxy.GetString("AssemblyDlgDayDes").Replace("{0}", i.ToString()));
            }
        }

        public void SetupTaskTab()
        {
            this.uiBehaviour.TaskPool.ReturnAll(false);
            List<List<SuperNewActivityTask.RowData>> taskGetter;

            // The panel's y and offset are set to fixed values rather than shifted, so redrawing
            // many times never moves the panel further.
            Vector3 itemTaskPosition = this.uiBehaviour.m_taskpanel.gameObject.transform.localPosition;
            this.uiBehaviour.m_taskpanel.gameObject.transform.localPosition = new Vector3( itemTaskPosition.x ,-24f, itemTaskPosition.z);
            this.uiBehaviour.m_taskpanel2.offset = new Vector2(0, -6f);

            // taskType picks the list: 1 is taskSender, 2 is taskGetter, 3 is taskNewbee. Any
            // other value returns with the task pool already emptied.
            switch (taskType)
            {
                case 2:
                    taskGetter = m_doc.taskGetter;
                    break;
                case 3:
                    taskGetter = m_doc.taskNewbee;
                    break;
                case 1:
                    taskGetter = m_doc.taskSender;
                    break;
                default:
                    return;
            }

            if (taskType == 1)
            {
                mDay = 1;
            }
            // The outer list is indexed directly by mDay, so it needs an entry at every day number
            // in use. With TaskDayMax 7 it must hold at least 8 entries.
            int count = taskGetter[mDay].Count;
            for (int i = 0; i < count; i++)
            {
                GameObject clone = this.uiBehaviour.TaskPool.FetchGameObject(false);
                IXUISprite itemTaskTryBtn = clone.transform.Find("").GetComponent<IXUISprite>();
                itemTaskTryBtn.ID = (ulong)((long)i);
                // Rows step 126 units down from the template, so row 0 sits on the template and
                // row 2 sits at -252.
                clone.transform.localPosition = this.uiBehaviour.TaskPool._tpl.transform.localPosition + new Vector3(0, -126 * i, 0);
                clone.transform.Find("Name").GetComponent<IXUILabel>().SetText(taskGetter[mDay][i].title);
                // A cnt of 0 means the task has no numeric goal, so the label is hidden. Otherwise
                // it shows progress over cnt from activity 501, for example "3/5".
                if (taskGetter[mDay][i].cnt != 0)
                {
                    clone.transform.Find("Progress").GetComponent<IXUILabel>().gameObject.SetActive(true);
                    clone.transform.Find("Progress").GetComponent<IXUILabel>().SetText(XTempActivityDocument.Doc.GetActivityProgress(501U, taskGetter[mDay][i].taskid) + "/" + taskGetter[mDay][i].cnt
                        );
                }
                else
                {
                    clone.transform.Find("Progress").GetComponent<IXUILabel>().gameObject.SetActive(false);
                }
                // Each items row holds an item id in column 0 and a count in column 1. The icon's
                // ID keeps the item id for the shared tooltip handler.
                for (int j = 0; j < taskGetter[mDay][i].items.Count; j++)
                {
                    GameObject itemObj = clone.transform.Find("Grid/Item" + j).gameObject;
                    itemObj.SetActive(true);
                    XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(itemObj, (int)taskGetter[mDay][i].items[j, 0], (int)taskGetter[mDay][i].items[j, 1], false);
                    IXUISprite iconSp = itemObj.transform.Find("Icon").GetComponent<IXUISprite>();
                    iconSp.ID = (ulong)taskGetter[mDay][i].items[j, 0];
                    iconSp.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick));
                }
                // The grid has five slots, Item0 to Item4. Slots past the item count are hidden
                // because pooled rows keep whatever a previous draw showed.
                for (int j = taskGetter[mDay][i].items.Count; j < 5; j++)
                {
                    GameObject itemObj = clone.transform.Find("Grid/Item" + j).gameObject;
                    itemObj.SetActive(false);
                }

                // The task's state in activity 501 decides the buttons: in progress shows Go,
                // finished shows Receive, and ended shows the Finish badge. Other states leave the
                // row's buttons as the pooled object last had them.
                uint state = XTempActivityDocument.Doc.GetActivityState(501U, taskGetter[mDay][i].taskid);
                switch (state)
                {
                    case (uint)XTaskState.XTS_PROGRESS:
                        {
                            clone.transform.Find("Receive").GetComponent<IXUISprite>().gameObject.SetActive(false);
                            clone.transform.Find("Go").GetComponent<IXUISprite>().gameObject.SetActive(true);
                            // Go carries the task's jump value. A positive jump labels it as a go
                            // button; otherwise it reads as not finished.
                            clone.transform.Find("Go").GetComponent<IXUISprite>().ID = (ulong)taskGetter[mDay][i].jump;
                            clone.transform.Find("Go").GetComponent<IXUISprite>().RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.GoToSys));
                            IXUILabel GoText = clone.transform.Find("Go/Text").GetComponent<IXUILabel>();
                            if (taskGetter[mDay][i].jump > 0)
                            {
                                GoText.SetText(XSingleton<XStringTable>.singleton.GetString("AssemblyTaskGO"));
                            }
                            else
                            {
                                GoText.SetText(XSingleton<XStringTable>.singleton.GetString("AssemblyTaskNotFinish"));
                            }
                            clone.transform.Find("Finish").GetComponent<IXUISprite>().gameObject.SetActive(false);
                        }
                        break;
                    case (uint)XTaskState.XTS_FINISH:
                        {
                            clone.transform.Find("Receive").GetComponent<IXUISprite>().gameObject.SetActive(true);
                            // Receive carries the task id, which GetTaskReward sends back to claim
                            // the award.
                            clone.transform.Find("Receive").GetComponent<IXUISprite>().ID = (ulong)taskGetter[mDay][i].taskid;
                            clone.transform.Find("Receive").GetComponent<IXUISprite>().RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.GetTaskReward));
                            // A finished or ended task shows cnt over cnt, for example "5/5".
                            // Because the label is turned back on here, a task with cnt 0 shows
                            // "0/0".
                            clone.transform.Find("Progress").GetComponent<IXUILabel>().gameObject.SetActive(true);
                            clone.transform.Find("Progress").GetComponent<IXUILabel>().SetText(taskGetter[mDay][i].cnt + "/" + taskGetter[mDay][i].cnt);
                            clone.transform.Find("Go").GetComponent<IXUISprite>().gameObject.SetActive(false);
                            clone.transform.Find("Finish").GetComponent<IXUISprite>().gameObject.SetActive(false);
                        }
                        break;
                    case (uint)XTaskState.XTS_END:
                        {
                            clone.transform.Find("Receive").GetComponent<IXUISprite>().gameObject.SetActive(false);
                            clone.transform.Find("Go").GetComponent<IXUISprite>().gameObject.SetActive(false);
                            clone.transform.Find("Finish").GetComponent<IXUISprite>().gameObject.SetActive(true);
                            clone.transform.Find("Progress").GetComponent<IXUILabel>().gameObject.SetActive(true);
                            clone.transform.Find("Progress").GetComponent<IXUILabel>().SetText(taskGetter[mDay][i].cnt + "/" + taskGetter[mDay][i].cnt);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Selected day number, 1-based. It is set by OnShow, OnDayClick and the type 1 branch of
        /// SetupTaskTab.
        /// </summary>
        public int mDay = 1;

        public void GetTaskReward(IXUISprite sp)
        {
            // The sprite ID is the task id set on the Receive button; it is claimed within
            // activity 501.
            XTempActivityDocument.Doc.GetActivityAwards(501U, (uint)sp.ID);
        }

        public void GoToSys(IXUISprite sp)
        {
        }

        public bool OnTabClick(IXUICheckBox cb)
        {
            // The check event also fires when a box is cleared, and only the newly checked tab
            // triggers a redraw.
            if (!cb.bChecked) return true;
            SetupTabUI((uint)cb.ID);
            return true;
        }

        public void OnDayClick(IXUISprite sp)
        {
            // Only the task list is redrawn; the day buttons stay as they are.
            mDay = (int)sp.ID;
            this.SetupTaskTab();
        }

        public void OnTaskClick(IXUISprite sp)
        {
        }

        public void OnInputClick(IXUISprite sp)
        {
            // The code is captured when the input button is clicked, so OkClick sends this value
            // even if the field is edited while the confirm dialog is open.
            text = uiBehaviour.InputCode.GetText();
            DlgBase<ModalDlg, ModalDlgBehaviour>.singleton.SetVisible(true, true);
            DlgBase<ModalDlg, ModalDlgBehaviour>.singleton.SetSingleButtonMode(false);
            string modalDailogDesc = XStringDefineProxy.GetString("AssemblyInputTips");
            string okStr = XStringDefineProxy.GetString("AssemblyInputOK");
            string cancelStr = XStringDefineProxy.GetString("AssemblyInputCancel");
            DlgBase<ModalDlg, ModalDlgBehaviour>.singleton.SetLabelsWithSymbols(modalDailogDesc, okStr, cancelStr);
            // Only the confirm button gets a callback; cancel passes null.
            DlgBase<ModalDlg, ModalDlgBehaviour>.singleton.SetModalCallback(OkClick, null);
        }

        private bool OkClick(IXUIButton go)
        {
            // Sends the captured code, then hides the modal; returning true reports the click as
            // handled.
            m_doc.SendInviteCode(text);
            DlgBase<ModalDlg, ModalDlgBehaviour>.singleton.SetVisible(false, true);
            return true;
        }

        public void OnShareTexClick(IXUISprite sp)
        {
            m_doc.CopyText();
        }

        public void OnShareImgClick(IXUISprite sp)
        {
            DlgBase<AssemblyShareDlg, AssemblyShareBehaviour>.singleton.SetVisibleWithAnimation(true, null);
        }

        public void OnRewardClick(IXUISprite sp)
        {
            // Column 0 of a rewardList row is the recruit threshold and column 1 is a drop id.
            // Suppose the threshold is 5: with 3 recruits the first item of the drop is shown as a
            // preview, and with 5 or more ReqReward is sent with 5.
            if (m_doc.recruitNum < (uint)m_doc.rewardList[(int)sp.ID, 0])
            {
                uint[] ids = new uint[]{
                            (uint)m_doc.rewardList[(int)sp.ID, 1]
                        };
                List<DropList.RowData> items = new List<DropList.RowData>();
                // TryGetDropConf fills the list from the drop ids. If it stays empty, no tooltip
                // is shown.
                XBagDocument.TryGetDropConf(ids, ref items);
                if (items.Count > 0)
                {
                    XSingleton<UiUtility>.singleton.ShowTooltipDialog(items[0].ItemID, null);
                    return;
                }
            }
            else
            {
                m_doc.ReqReward((uint)m_doc.rewardList[(int)sp.ID, 0]);
            }

        }

        /// <summary>
        /// Used for chests already claimed. It always previews the drop, whatever the recruit
        /// count.
        /// </summary>
        public void OnRewardClicked(IXUISprite sp)
        {
            uint[] ids = new uint[]{
                            (uint)m_doc.rewardList[(int)sp.ID, 1]
                        };
            List<DropList.RowData> items = new List<DropList.RowData>();
            XBagDocument.TryGetDropConf(ids, ref items);
            if (items.Count > 0)
            {
                XSingleton<UiUtility>.singleton.ShowTooltipDialog(items[0].ItemID, null);
            }
        }

        /// <summary>
        /// Shows only the input panel and draws the preview rewards with a count of 0 into the five
        /// grid slots. Slots past the list's length are hidden.
        /// </summary>
        public void SetupInputPanel()
        {
            this.uiBehaviour.InputPanel.gameObject.SetActive(true);
            this.uiBehaviour.TaskPanel.gameObject.SetActive(false);
            this.uiBehaviour.LetterPanel.gameObject.SetActive(false);
            for (int i = 0; i < m_doc.rewardPreviewList.Count; i++)
            {
                GameObject itemObj = this.uiBehaviour.InputPanel.Find("Bg/Grid/Item" + i).gameObject;
                itemObj.SetActive(true);
                XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(itemObj, m_doc.rewardPreviewList[i], 0, false);
                IXUISprite iconSp = itemObj.transform.Find("Icon").GetComponent<IXUISprite>();
                iconSp.ID = (ulong)m_doc.rewardPreviewList[i];
                iconSp.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick));
            }
            for (int i = m_doc.rewardPreviewList.Count; i < 5; i++)
            {
                GameObject itemObj = this.uiBehaviour.InputPanel.Find("Bg/Grid/Item" + i).gameObject;
                itemObj.SetActive(false);
            }
        }

        /// <summary>
        /// SetupDayTab and SetupTaskTab both read taskType, so SetupTabUI must set it before
        /// calling this.
        /// </summary>
        public void SetupTaskPanel()
        {
            this.uiBehaviour.InputPanel.gameObject.SetActive(false);
            this.uiBehaviour.TaskPanel.gameObject.SetActive(true);
            this.uiBehaviour.LetterPanel.gameObject.SetActive(false);
            SetupDayTab();
            SetupTaskTab();
        }

        public void SetupUI()
        {
            // Slots fill in order, so a slot's index is not its tab ID. If Task1 is closed and
            // Task2 is open, slot 1 gets ID 2. Slot 0, the letter tab, is always shown.
            int tabIndex = 0;
            this.uiBehaviour.m_tab[tabIndex].parent.gameObject.SetActive(true);
            this.uiBehaviour.m_tab[tabIndex].ID = 0;
            this.uiBehaviour.m_tab[tabIndex].RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnTabClick));
            tabIndex++;
            if (XSingleton<XGameSysMgr>.singleton.IsSystemOpen((int)XSysDefine.XSys_Recruit_Task1))
            {
                this.uiBehaviour.m_tab[tabIndex].parent.gameObject.SetActive(true);
                this.uiBehaviour.m_tab[tabIndex].ID = 1;
                this.uiBehaviour.m_tab[tabIndex].RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnTabClick));
                tabIndex++;
            }
            if (XSingleton<XGameSysMgr>.singleton.IsSystemOpen((int)XSysDefine.XSys_Recruit_Task2))
            {
                this.uiBehaviour.m_tab[tabIndex].parent.gameObject.SetActive(true);
                this.uiBehaviour.m_tab[tabIndex].ID = 2;
                this.uiBehaviour.m_tab[tabIndex].RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnTabClick));
                tabIndex++;
            }
            if (XSingleton<XGameSysMgr>.singleton.IsSystemOpen((int)XSysDefine.XSys_Recruit_Task3))
            {
                this.uiBehaviour.m_tab[tabIndex].parent.gameObject.SetActive(true);
                this.uiBehaviour.m_tab[tabIndex].ID = 3;
                this.uiBehaviour.m_tab[tabIndex].RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnTabClick));
                tabIndex++;
            }
            // Up to four slots exist. Unused slots are hidden and given ID 999, which never equals
            // a tab ID of 0 to 3, so updateTabShow leaves them unchecked.
            for (int i = tabIndex; i < 4; i++)
            {
                this.uiBehaviour.m_tab[i].parent.gameObject.SetActive(false);
                this.uiBehaviour.m_tab[i].ID = 999;
            }
            // The friend button's parent is shown only while the Task1 system is open.
            if (XSingleton<XGameSysMgr>.singleton.IsSystemOpen((int)XSysDefine.XSys_Recruit_Task1))
            {
                this.uiBehaviour.m_Friend.gameObject.transform.parent.gameObject.SetActive(true);
            }else
            {
                this.uiBehaviour.m_Friend.gameObject.transform.parent.gameObject.SetActive(false);
            }
            // Redraws whichever tab was selected last, or tab 0 after Init.
            SetupTabUI(currentTabID);
        }

        public void SetupTabUI(uint id)
        {
            // The ID is stored first so updateTabShow checks the matching slot. Tab 0 is the
            // letter panel, 1 is the type 1 tasks, 2 is code input, and 3 uses the document's
            // MyType as the task type.
            currentTabID = id;
            if (id == 0)
            {
                SetupLetterPanel();
            }

            if (id == 1)
            {
                taskType = 1;
                SetupTaskPanel();
            }

            if (id == 2)
            {
                SetupInputPanel();
            }

            if (id == 3)
            {
                taskType = (int)m_doc.MyType;
                SetupTaskPanel();
            }
            updateTabShow();
        }

        public void updateTabShow()
        {
            // Compares slot IDs rather than slot indices, because after SetupUI the two can
            // differ.
            for (int i = 0; i < 4; i++)
            {
                uiBehaviour.m_tab[i].bChecked = uiBehaviour.m_tab[i].ID == currentTabID;
            }
        }

        /// <summary>
        /// Set once in Init and shared by every panel for config and player recruit data.
        /// </summary>
        public XInviteCodeEventDocument m_doc;

        /// <summary>
        /// Tab ID (0 to 3) shown last, used by SetupUI to redraw after new data.
        /// </summary>
        public uint currentTabID;

        /// <summary>
        /// Chooses the task list in SetupTaskTab and hides day tabs when it is 1.
        /// </summary>
        public int taskType;

        /// <summary>
        /// Invite code captured by OnInputClick, waiting for OkClick to send it.
        /// </summary>
        string text;

        public void SetupLetterPanel()
        {
            this.uiBehaviour.InputPanel.gameObject.SetActive(false);
            this.uiBehaviour.TaskPanel.gameObject.SetActive(false);
            this.uiBehaviour.LetterPanel.gameObject.SetActive(true);

            // The LetterCodeNO object is hidden once the player's level reaches the document's
            // openLevel and shown while the level is below it.
            if ((long)(ulong)XSingleton<XAttributeMgr>.singleton.XPlayerData.Level >= m_doc.openLevel)
            {
                this.uiBehaviour.LetterCodeNO.gameObject.SetActive(false);
            }
            else
	        {
                this.uiBehaviour.LetterCodeNO.gameObject.SetActive(true);
	        }

            uiBehaviour.LetterPeopleNum.SetText(Math.Max(0,m_doc.recruitNum).ToString());
            // The slider fraction is recruitNum over NeedMaxNum, so 3 recruits out of 10 gives
            // 0.3.
            uiBehaviour.LetterSlider.Value = (float)m_doc.recruitNum / (float)m_doc.NeedMaxNum;

            // The recruit code is put into a format string from the string table.
            uiBehaviour.LetterCode.SetText(string.Format(XSingleton<XStringTable>.singleton.GetString("AssemblyRecruitCode"), m_doc.recruitCode));

            uiBehaviour.ChestsPool.ReturnAll(false);

            for (int i = 0; i < m_doc.rewardList.Count; i++)
            {
                var go = uiBehaviour.ChestsPool.FetchGameObject(false);
                // Each chest's x offset is its threshold over NeedMaxNum times 500. A threshold of
                // 5 out of 10 puts it 250 units right of the template.
                go.transform.localPosition = uiBehaviour.ChestsPool._tpl.transform.localPosition + new Vector3((float)m_doc.rewardList[i,0 ] / (float)m_doc.NeedMaxNum * 500f ,0 , 0);
                var chest = go.transform.Find("Chest").GetComponent<IXUISprite>();
                chest.RegisterSpriteClickEventHandler(OnRewardClick);
                var red = go.transform.Find("Chest/RedPoint").GetComponent<IXUISprite>();

                // The chest ID is the rewardList row index, which both reward click handlers use
                // to read the row.
                chest.ID = (ulong)i;
                go.transform.Find("Chest/Exp").GetComponent<IXUILabel>().SetText(m_doc.rewardList[i, 0].ToString());
                // GetedReward holds the thresholds of claimed chests. A claimed chest shows the
                // opened sprite with no red point; an unclaimed one is grey and gets a red point
                // once recruitNum reaches its threshold.
                if (m_doc.GetedReward.Contains((uint)m_doc.rewardList[i,0]))
                {
                    chest.SetGrey(false);
                    chest.SetSprite("bx1_2");
                    red.gameObject.SetActive(false);
                    chest.RegisterSpriteClickEventHandler(OnRewardClicked);
                }
                else
                {
                    chest.SetGrey(true);
                    chest.SetSprite("bx1");
                    if (m_doc.recruitNum >= m_doc.rewardList[i, 0])
                    {
                        red.gameObject.SetActive(true);
                    }
                    else
                    {
                        red.gameObject.SetActive(false);
                    }
                    
                }
            }
        }
    }
}
