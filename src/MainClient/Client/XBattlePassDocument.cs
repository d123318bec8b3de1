/*
 * Keeps the client-side battle pass state: level, experience, season, reward book entries, task
 * lists and red-point flags. Request methods send RPCs to the server, and the matching OnGet
 * handlers copy each reply into fields, rebuild derived lists and refresh whichever handlers or
 * dialogs are visible. The reward, task, display and purchase tables are static, are filled by
 * Execute through a shared async loader, and are then read by the book and task code. A season
 * change rebuilds the book from the reward table, and each assignment to Level relocks its
 * entries. Per-request flags are stored in fields when a request is sent and read by the next
 * reply, so overlapping requests share them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient
{
    public class XBattlePassDocument : XDocComponent
    {
        /// <summary>
        /// Hash of the class name; ID returns it and Doc passes it to GetXComponent to find this
        /// document.
        /// </summary>
        public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XBattlePassDocument");

        /// <summary>
        /// Set from outside; each is refreshed only when it is non-null and visible.
        /// </summary>
        public XMainClient.UI.BattlePassBookHandler BookHandler = null;
        public XMainClient.UI.BattlePassTaskHandler TaskHandler = null;
        public XMainClient.UI.BattlePassCompetitionHandler CompetitionHandler = null;

        /// <summary>
        /// Rebuilt by OnGetTaskInfo for daily replies, either as "(done/total)" or as the localized
        /// completed text in parentheses.
        /// </summary>
        public string currDailyProgress = "0/0";
        public int BattlePassSeasonOpen = 0;

        /// <summary>
        /// Book entries for the current season: real rows from the reward table plus empty
        /// placeholders, built by InitBookData and relocked by OnBookLevelChange.
        /// </summary>
        public List<BattlePassBookData> TargetBookList = new List<BattlePassBookData>();

        /// <summary>
        /// One slot per pair of book entries; each holds the index of the nearest later pair with a
        /// special reward, as computed at the end of InitBookData.
        /// </summary>
        public List<int> BigRewardIndexList = new List<int>();

        /// <summary>
        /// Reward ids the server reports as already taken; the whole list is replaced by each book
        /// reply.
        /// </summary>
        public List<uint> RewardList = new List<uint>();

        /// <summary>
        /// Set of taken reward ids. Only InitBookData clears it, so ids from earlier replies in the
        /// same season stay in it.
        /// </summary>
        private Dictionary<uint, bool> temprewarddic = new Dictionary<uint, bool>();

        /// <summary>
        /// Per-level marks used while building the book: a free row adds 1 and a gold row adds 2,
        /// so 3 means both exist. Levels must stay below 2000 or the indexing throws.
        /// </summary>
        public int[] mask = new int[2000];

        /// <summary>
        /// Pass type the player holds; while it is free, every gold entry stays locked.
        /// </summary>
        public TALNEVEX.BattlePassType Type = TALNEVEX.BattlePassType.kBattlePass_Free;

        public override uint ID
        {
            get
            {
                return uuID;
            }
        }

        /// <summary>
        /// Fetched from the game document by uuID on every access rather than cached.
        /// </summary>
        public static XBattlePassDocument Doc
        {
            get
            {
                return XSingleton<XGame>.singleton.Doc.GetXComponent(XBattlePassDocument.uuID) as XBattlePassDocument;
            }
        }

        private uint _level;

        /// <summary>
        /// Setting Level always reruns OnBookLevelChange, even when the value does not change, so
        /// any assignment refreshes lock and claim states.
        /// </summary>
        public uint Level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
                OnBookLevelChange();
            }
        }

        public bool fromDailyTaskFollow;
        /// <summary>
        /// Highest level among this season's reward rows, set by InitBookData.
        /// </summary>
        public uint MaxLevel;
        /// <summary>
        /// Week from the book reply. A zero makes the info-only path show the not-open tip, and a
        /// season task counts toward its red point only when its week is at most this value.
        /// </summary>
        public uint OpenWeek;
        /// <summary>
        /// Largest Week across the whole task table, not filtered by season.
        /// </summary>
        public uint MaxWeek;
        public uint Exp;
        public uint StartTime;
        public uint EndTime;
        public uint Season;

        /// <summary>
        /// Copied from the FetchBookInfo arguments and read by the next OnGetBookInfo: reset is
        /// passed on to BookHandler.RefreshInfo, and onlyask stops processing after the time
        /// fields.
        /// </summary>
        private bool isresetbook;
        private bool isonlyask;

        public static XUtliPoolLib.XTableAsyncLoader AsyncLoader = new XUtliPoolLib.XTableAsyncLoader();

        /// <summary>
        /// Static tables shared by all instances and filled by Execute; the book, task and display
        /// code reads them directly.
        /// </summary>
        private static XUtliPoolLib.BattlePassReward _battlePassreward = new XUtliPoolLib.BattlePassReward();
        public XUtliPoolLib.BattlePassReward BattlePassRewardTable
        {
            get 
            {
                return _battlePassreward;
            }
        }

        private static XUtliPoolLib.BattlePassTaskTable _battlepasstask = new XUtliPoolLib.BattlePassTaskTable();

        public XUtliPoolLib.BattlePassTaskTable BattlePassTaskTable
        {
            get
            {
                return _battlepasstask;
            }
        }

        private static XUtliPoolLib.BattlePassDisplay _battlepassdisplay = new XUtliPoolLib.BattlePassDisplay();

        public List<XUtliPoolLib.BattlePassDisplay.RowData> BattlePassDisplayList = new List<XUtliPoolLib.BattlePassDisplay.RowData>();

        private static XUtliPoolLib.BattlePassBuy _battlepassbuy = new XUtliPoolLib.BattlePassBuy();

        public XUtliPoolLib.BattlePassBuy BattlePassBuyTable
        {
            get 
            {
                return _battlepassbuy;
            }
        }

        /// <summary>
        /// Read from global config in OnAttachToHost and zero until then.
        /// </summary>
        public int BattlePassExpPerLevel = 0;
        public int BattlePassBuyExpItem = 0;
        public int BattlePassBuyExpRate = 0;
        public int BattlePassLevelItem = 0;

        /// <summary>
        /// Tasks of whichever type replied last. OnGetTaskInfo replaces the whole list on each
        /// reply, so daily, week and season tasks are never held together.
        /// </summary>
        public List<BattlePassTaskData> TargetTaskList = new List<BattlePassTaskData>();

        /// <summary>
        /// The book flag is true when any entry can be claimed, and each task flag covers one task
        /// type. The two Ask flags mark requests whose error replies must not show tips.
        /// </summary>
        public bool BookRedPoint = false;
        public bool WeekTaskRedPoint = false;
        public bool DailyTaskRedPoint = false;
        public bool SeasonTaskRedPoint = false;
        public bool IsBookRedPointAsk = false;
        public bool IsTaskRedPointAsk = false;

        /// <summary>
        /// Queues the four static tables on the shared loader and starts it; callback is passed to
        /// the loader's Execute.
        /// </summary>
        public static void Execute(OnLoadedCallback callback = null)
        {
            AsyncLoader.AddTask("Table/BattlePassReward", _battlePassreward, false);
            AsyncLoader.AddTask("Table/BattlePassTask", _battlepasstask, false);
            AsyncLoader.AddTask("Table/BattlePassDisplay", _battlepassdisplay, false);
            AsyncLoader.AddTask("Table/BattlePassBuy", _battlepassbuy, false);
            AsyncLoader.Execute(callback);
        }

        public override void OnAttachToHost(XObject host)
        {
            base.OnAttachToHost(host);
            this.BattlePassExpPerLevel = XSingleton<XGlobalConfig>.singleton.GetInt("BattlePassExpPerLevel");
            this.BattlePassBuyExpItem = XSingleton<XGlobalConfig>.singleton.GetInt("BattlePassBuyExpItem");
            this.BattlePassBuyExpRate = XSingleton<XGlobalConfig>.singleton.GetInt("BattlePassBuyExpRate");
            this.BattlePassLevelItem = XSingleton<XGlobalConfig>.singleton.GetInt("BattlePassLevelItem");
            this.BattlePassSeasonOpen = XSingleton<XGlobalConfig>.singleton.GetInt("BattlePassSeasonOpen");
        }

        protected override void OnReconnected(XReconnectedEventArgs arg)
        {
           
        }


        public override void OnEnterSceneFinally()
        {
            base.OnEnterSceneFinally();
            // Only the hall scene triggers a full refresh; other scenes keep the cached data.
            if (XSingleton<XScene>.singleton.SceneType == TALNEVEX.SceneType.SCENE_HALL)
            {
                ReqAllInfo();
            }
        }
        // 请求全部数据
        public void ReqAllInfo()
        {
            // Does nothing while the battle pass dialog is open. All four requests are sent as
            // red-point asks, so their error replies show no tips.
            if (XMainClient.UI.UICommon.DlgBase<XMainClient.UI.BattlePassDlg, XMainClient.UI.BattlePassBehaviour>.singleton.IsVisible()==true)
            {
                return;
            }
                FetchBookInfo(false, false, true);
                ReqTaskInfo(BattlePassTaskEnum.Daily,true);
                ReqTaskInfo(BattlePassTaskEnum.Week, true);
                ReqTaskInfo(BattlePassTaskEnum.Season, true);
        }

        /// <summary>
        /// Stores the flags in fields before sending, because the reply handler reads them instead
        /// of receiving them with the response.
        /// </summary>
        public void FetchBookInfo(bool reset=false,bool onlyask=false, bool isbookredpointask=false)
        {
            this.isresetbook = reset;
            this.isonlyask = onlyask;
            this.IsBookRedPointAsk = isbookredpointask;

            RpcC2G_BattlePassInfo rpc = new RpcC2G_BattlePassInfo();
            XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        public void FetchBookReward(uint rewardid)
        {
            RpcC2G_BattlePassTakeReward rpc = new RpcC2G_BattlePassTakeReward();
            rpc.oArg.reward_id = rewardid;
            XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        public void BuyLevel(uint addlevel)
        {
            RpcC2G_BattlePassBuyLevel rpc = new RpcC2G_BattlePassBuyLevel();
            // The server receives the target level, not the increment: at Level 10, buying 5 sends
            // 15.
            rpc.oArg.level = Level + addlevel;
            XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        public void BuyPass(uint id)
        {
            RpcC2G_BattlePassBuyPass rpc = new RpcC2G_BattlePassBuyPass();
            rpc.oArg.pass_cfg_id = id;
            XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        public void ReqTaskInfo(BattlePassTaskEnum type, bool istaskredpointask=false)
        {
            // This is a single field for every task type, so pending replies all see the flag of
            // the last request that was sent.
            IsTaskRedPointAsk = istaskredpointask;

            RpcC2G_BattlePassTask rpc = new RpcC2G_BattlePassTask();
            rpc.oArg.type = (uint)type;
            XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        public void ReqTaskReward(uint taskid)
        {
            RpcC2G_BattlePassTakeTaskReward rpc = new RpcC2G_BattlePassTakeTaskReward();
            rpc.oArg.task_id = taskid;
            XSingleton<XClientNetwork>.singleton.Send(rpc);
        }

        public void OnGetBookInfo(TALNEVEX.BattlePassInfoRes oRes)
        {
            if (oRes.error_code != TALNEVEX.ErrorCode.ERR_SUCCESS)
            {
                // Red-point asks fail silently. Other failures show a tip, with ERR_SYS_NOTOPEN
                // mapped to the not-open text.
                if(true==this.IsBookRedPointAsk)return;
                if (oRes.error_code == TALNEVEX.ErrorCode.ERR_SYS_NOTOPEN)
                {
                    XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("BattlePassNotOpen"), "fece00");
                }
                else
                {
                    XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.error_code, "fece00");
                }
                return;
            }

            // These fields are stored on the info-only path too, before it returns.
            this.Exp = oRes.exp;
            this.StartTime = oRes.start_time;
            this.EndTime = oRes.end_time;
            this.OpenWeek = oRes.week;

            // Info-only path: opens the dialog when the pass has a nonzero week, otherwise shows
            // the not-open tip, and skips all book rebuilding.
            if (this.isonlyask == true)
            {
                if (this.OpenWeek != 0)
                {
                    if (XMainClient.UI.UICommon.DlgBase<XMainClient.UI.BattlePassDlg, XMainClient.UI.BattlePassBehaviour>.singleton.IsVisible() == false)
                    {
                        XMainClient.UI.UICommon.DlgBase<XMainClient.UI.BattlePassDlg, XMainClient.UI.BattlePassBehaviour>.singleton.SetVisible(true);
                    }
                }
                else
                {
                    XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("BattlePassNotOpen"), "fece00");
                }
                return;
            }
            
            // A new season rebuilds the entries, reloads the display rows and recomputes locks
            // using the current Type and Level. Each rebuilt entry starts locked.
            if (this.Season != oRes.season_id)
            {
                this.Season = oRes.season_id;
                this.InitBookData();
                this.BookDisplayList();
                this.OnBookLevelChange();
            }

            // Type must be assigned before Level, because the Level setter recomputes locks and
            // reads Type. A change of Type alone still reassigns Level to trigger that recompute.
            if (this.Level != oRes.level || this.Type!= oRes.battle_pass_type)
            {
                this.Type = oRes.battle_pass_type;
                this.Level = oRes.level;                
            }
            
            // Claim clearing runs after any lock recompute above; otherwise OnBookLevelChange
            // would mark taken rewards claimable again.
            this.RewardList = oRes.reward_list;
            this.SolveBookRewardData();
            this.AllRefreshRedPoint();
            if (this.BookHandler != null && this.BookHandler.IsVisible() == true)
            {
                this.BookHandler.RefreshInfo(this.isresetbook);
            }

        }

        public void OnGetBookReward()
        {
            // Refetches with default flags: no reset, full processing, and errors shown.
            this.FetchBookInfo();
        }

        public void OnGetBuyLevel(TALNEVEX.BattlePassBuyLevelRes oRes)
        {
            // Closes the level purchase view if it is open, then refetches so the new level
            // reaches the book.
            if (XMainClient.UI.UICommon.DlgBase<XMainClient.UI.BattlePassLevelUpView, XMainClient.UI.BattlePassLevelUpBehaviour>.singleton.IsVisible())
            {
                XMainClient.UI.UICommon.DlgBase<XMainClient.UI.BattlePassLevelUpView, XMainClient.UI.BattlePassLevelUpBehaviour>.singleton.SetVisible(false);
            }
            this.FetchBookInfo();
        }

        public void OnGetBuyPass()
        {
            if (XMainClient.UI.UICommon.DlgBase<XMainClient.UI.BattlePassBuyView, XMainClient.UI.BattlePassBuyBehaviour>.singleton.IsVisible())
            {
                XMainClient.UI.UICommon.DlgBase<XMainClient.UI.BattlePassBuyView, XMainClient.UI.BattlePassBuyBehaviour>.singleton.SetVisible(false);
            }
            this.FetchBookInfo();
        }

        public void OnGetTaskInfo(TALNEVEX.BattlePassTaskArg oArg, TALNEVEX.BattlePassTaskRes oRes)
        {
            if (oRes.error_code != TALNEVEX.ErrorCode.ERR_SUCCESS)
            {
                // Red-point asks fail silently. ERR_INVALID_REQUEST is also silent, and
                // ERR_SYS_NOTOPEN shows the not-open text.
                if (true == this.IsTaskRedPointAsk) return;
                if (oRes.error_code == TALNEVEX.ErrorCode.ERR_SYS_NOTOPEN)
                {
                    XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("BattlePassNotOpen"), "fece00");
                }
                else if (oRes.error_code != TALNEVEX.ErrorCode.ERR_INVALID_REQUEST)
                {
                    XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.error_code, "fece00");
                }
                return;
            }

            this.Exp = oRes.exp;

            // Tasks whose id has no row in the task table are dropped, so later code can read row
            // without checking for null.
            this.TargetTaskList.Clear();
            for (int i = 0; i < oRes.task_info.Count; ++i)
            {
                TALNEVEX.BattlePassTaskData tempobj = oRes.task_info[i];
                BattlePassTaskData tempItem = new BattlePassTaskData();
                tempItem.Id = tempobj.task_id;
                tempItem.status = tempobj.status;
                tempItem.progress = tempobj.progress;
                tempItem.row = _battlepasstask.GetByTaskID(tempobj.task_id);
                if (tempItem.row != null)
                {
                    this.TargetTaskList.Add(tempItem);
                }
            }
            // Ordered by the comparison defined on BattlePassTaskData.
            this.TargetTaskList.Sort();
            // Recomputes the book flag and only this reply type's task flag.
            this.AllRefreshRedPoint(oArg.type);
            if (oArg.type == (uint)BattlePassTaskEnum.Daily || oArg.type == (uint)BattlePassTaskEnum.Week)
            {
                if (this.TaskHandler != null && this.TaskHandler.IsVisible() == true)
                {
                    this.TaskHandler.Refresh();
                }
            }
            if (oArg.type == (uint)BattlePassTaskEnum.Season)
            {
                if (this.CompetitionHandler != null && this.CompetitionHandler.IsVisible() == true)
                {
                    this.CompetitionHandler.Refresh();
                }
            }
            if(oArg.type==(uint)BattlePassTaskEnum.Daily)
            {
                // Counts every task not in the NotComplete state against Count minus one. With 5
                // tasks, 3 done gives "(3/4)", and 4 or 5 done give the completed text. An empty
                // list gives 0 >= -1 and also shows completed.
                int progress = 0;
                for(int index=0,max=this.TargetTaskList.Count;index<max;++index)
                {
                    if(this.TargetTaskList[index].status!=(uint)BattlePassTaskStateEnum.NotComplete)
                    {
                        progress += 1;
                    }
                }
                if(progress>=this.TargetTaskList.Count-1)
                {
                    this.currDailyProgress = "("+XStringDefineProxy.GetString("Completed")+")";
                }
                else
                {
                    this.currDailyProgress = "(" + progress + "/" + (this.TargetTaskList.Count-1) + ")";
                }
                // Refreshes the main interface's task navigation only when both handler links
                // exist.
                if(XMainClient.UI.UICommon.DlgBase<XMainClient.UI.XMainInterface, XMainClient.UI.XMainInterfaceBehaviour>.singleton._TaskNaviHandler!=null&&
                    XMainClient.UI.UICommon.DlgBase<XMainClient.UI.XMainInterface, XMainClient.UI.XMainInterfaceBehaviour>.singleton._TaskNaviHandler.TaskHandler != null)
                {
                    XMainClient.UI.UICommon.DlgBase<XMainClient.UI.XMainInterface, XMainClient.UI.XMainInterfaceBehaviour>.singleton._TaskNaviHandler.TaskHandler.RefreshData();
                }
            }
        }

        public void OnGetTaskReward(uint taskid)
        {
            // Finds the first table row with this task id and re-requests that row's task type. If
            // no row matches, nothing is sent.
            for (int i = 0; i < _battlepasstask.Table.Length; ++i)
            {
                if (_battlepasstask.Table[i].TaskID == taskid)
                {
                    this.ReqTaskInfo((BattlePassTaskEnum)_battlepasstask.Table[i].TaskType);
                    break;
                }
            }
        }


        /// <summary>
        /// Rebuilds the season's book. Real entries are collected and marked per level, empty
        /// placeholders fill each level from 1 to the max that lacks a free or gold entry, and the
        /// pair index list for special rewards is built. Finally MaxWeek is rescanned.
        /// </summary>
        private void InitBookData()
        {
            this.temprewarddic.Clear();
            Array.Clear(mask, 0, mask.Length);
            this.TargetBookList.Clear();
            uint maxlevel = 0;

            for (int index = 0; index < _battlePassreward.Table.Length; index++)
            {
                XUtliPoolLib.BattlePassReward.RowData sectionInfo = _battlePassreward.Table[index];
                // Rows from other seasons and rows with no reward items never become entries.
                if (sectionInfo.Season != this.Season) continue;
                if (sectionInfo.Reward.Count == 0) continue;
                BattlePassBookData newtemp = new BattlePassBookData();
                newtemp.Id = sectionInfo.ID;
                newtemp.level = sectionInfo.Level;
                newtemp.isempty = false;
                newtemp.row = sectionInfo;
                newtemp.type = (TALNEVEX.BattlePassType)sectionInfo.Type;
                // Each real entry starts locked and unclaimable until OnBookLevelChange runs.
                newtemp.islock = true;
                newtemp.canget = false;

                this.TargetBookList.Add(newtemp);

                if (newtemp.type == TALNEVEX.BattlePassType.kBattlePass_Free)
                {
                    this.mask[newtemp.level] += 1;
                }
                else if (newtemp.type == TALNEVEX.BattlePassType.kBattlePass_Gold)
                {
                    this.mask[newtemp.level] += 2;
                }

                maxlevel = Math.Max(maxlevel, newtemp.level);
            }
            this.TargetBookList.Sort();

            this.MaxLevel = maxlevel;

            // Level 0 is never padded. A level marked 2 gets an empty free entry, a level marked 1
            // gets an empty gold entry, and a level marked 0 gets both.
            for (int index = 1; index <= maxlevel; ++index)
            {
                if (mask[index] != 3)
                {
                    if (mask[index] != 1)
                    {
                        BattlePassBookData jk = new BattlePassBookData();
                        jk.Id = 0;
                        jk.isempty = true;
                        jk.type =TALNEVEX.BattlePassType.kBattlePass_Free;
                        jk.level = (uint)index;
                        this.TargetBookList.Add(jk);
                    }
                    if (mask[index] != 2)
                    {
                        BattlePassBookData temp = new BattlePassBookData();
                        temp.Id = 0;
                        temp.isempty = true;
                        temp.type = TALNEVEX.BattlePassType.kBattlePass_Gold;
                        temp.level = (uint)index;
                        this.TargetBookList.Add(temp);
                    }
                    
                }
            }

            this.TargetBookList.Sort();
            this.BigRewardIndexList.Clear();
            // Entries 2i and 2i+1 of the sorted list are read as one pair; an odd final entry has
            // no slot.
            for (int index = 0; index < this.TargetBookList.Count/2; ++index)
            {
                this.BigRewardIndexList.Add(0);
            } 
            int tempindex = -1;
            // Walks the pairs backward. Each pair stores the nearest later special pair, or the
            // last pair if none follows, and is recorded before its own special flag is checked.
            // With 4 pairs and only pair 1 special, the result is [1, 3, 3, 3].
            for (int index = this.TargetBookList.Count / 2 - 1; index >= 0; --index)
            {
                uint tempval = 0;
                // The first entry's SpecialReward is used; the second entry's is read only when
                // the first is not 1.
                if(this.TargetBookList[2 * index].row!=null)
                {
                    tempval = this.TargetBookList[2 * index].row.SpecialReward;
                }
                if (tempval != 1)
                {
                    if (this.TargetBookList[2 * index + 1].row != null)
                    {
                        tempval = this.TargetBookList[2 * index + 1].row.SpecialReward;
                    }
                }

                if(tempindex==-1)
                {
                    tempindex = index;
                }
                this.BigRewardIndexList[index] = tempindex;
                if (tempval == 1)
                {
                    tempindex=index;
                }
            }
            
            this.MaxWeek = 0;
            for (int index = 0; index < _battlepasstask.Table.Length; ++index)
            {
                this.MaxWeek = Math.Max(_battlepasstask.Table[index].Week, this.MaxWeek);
            }

        }

        /// <summary>
        /// Adds the reply's taken ids to the set, then clears canget on every entry whose id is in
        /// it. It never sets canget to true.
        /// </summary>
        private void SolveBookRewardData()
        {
            for (int index = 0; index < this.RewardList.Count; ++index)
            {
                if (!this.temprewarddic.ContainsKey(this.RewardList[index]))
                {
                    this.temprewarddic.Add(this.RewardList[index], true);
                }
            }

            for (int index = 0; index < this.TargetBookList.Count; ++index)
            {
                if (this.temprewarddic.ContainsKey(this.TargetBookList[index].Id))
                {
                    this.TargetBookList[index].canget = false;
                }
            }
        }

        /// <summary>
        /// Empty or rowless entries stay locked. With a free pass, gold rows stay locked and free
        /// rows unlock at or below Level; any other pass unlocks all rows at or below Level. At
        /// Level 5 on a free pass, a free level 5 row unlocks and a gold level 3 row stays locked.
        /// Each real entry's canget is reset to the opposite of its lock.
        /// </summary>
        private void OnBookLevelChange()
        {
            for (int index = 0; index < this.TargetBookList.Count; ++index)
            {
                BattlePassBookData tempval = this.TargetBookList[index];
                if (tempval.isempty == true || tempval.row == null)
                {
                    this.TargetBookList[index].islock = true;

                }
                else
                {
                    if (this.Type == TALNEVEX.BattlePassType.kBattlePass_Free)
                    {
                        if (tempval.row.Type == (uint)TALNEVEX.BattlePassType.kBattlePass_Gold)
                        {
                            this.TargetBookList[index].islock = true;
                        }
                        else
                        {
                            this.TargetBookList[index].islock = tempval.level > this.Level;
                        }
                    }
                    else
                    {
                        this.TargetBookList[index].islock = tempval.level > this.Level;
                    }
                    this.TargetBookList[index].canget = !this.TargetBookList[index].islock;
                }
            }
        }

        /// <summary>
        /// Keeps only the display rows whose Season matches the current one, in table order.
        /// </summary>
        public void BookDisplayList()
        {
            this.BattlePassDisplayList.Clear();
            for (int index = 0; index < _battlepassdisplay.Table.Length; ++index)
            {
                XUtliPoolLib.BattlePassDisplay.RowData sectionInfo = _battlepassdisplay.Table[index];
                if (sectionInfo.Season != this.Season) continue;
                this.BattlePassDisplayList.Add(sectionInfo);
            }
        }

        /// <summary>
        /// Type 0 updates only the book flag; other types also update that task flag. The system
        /// red-point state is recalculated in every case.
        /// </summary>
        public void AllRefreshRedPoint(uint type=0)
        {
            this.CalculateBookRedPoint();

            if(type!=0)
            {
                this.CalculateTaskRedPoint(type);
            }
                
            if(XMainClient.UI.UICommon.DlgBase<XMainClient.UI.BattlePassDlg, XMainClient.UI.BattlePassBehaviour>.singleton.IsVisible()==true)
            {
                XMainClient.UI.UICommon.DlgBase<XMainClient.UI.BattlePassDlg, XMainClient.UI.BattlePassBehaviour>.singleton.RefreshRedPoint();
            }
            XSingleton<XGameSysMgr>.singleton.RecalculateRedPointState(XSysDefine.XSys_BattlePass, true);
        }
        /// <summary>
        /// True as soon as one entry is claimable.
        /// </summary>
        public void CalculateBookRedPoint()
        {
            this.BookRedPoint = false;
            for(int index=0,max=this.TargetBookList.Count;index<max;++index)
            {
                if(this.TargetBookList[index].canget==true)
                {
                    this.BookRedPoint = true;
                    break;
                }
            }
        }
        /// <summary>
        /// Sets the flag for the given type from TargetTaskList when any Complete task qualifies.
        /// Season tasks also need OpenWeek at or above their week: with OpenWeek 2, a completed
        /// week 3 task does not count.
        /// </summary>
        public void CalculateTaskRedPoint(uint type)
        {
            bool cantask = false;
            for(int index=0,max=this.TargetTaskList.Count;index<max;++index)
            {
                if(this.TargetTaskList[index].status==(uint)BattlePassTaskStateEnum.Complete)
                {
                    if (type == (uint)BattlePassTaskEnum.Daily || 
                        type == (uint)BattlePassTaskEnum.Week || 
                        (type == (uint)BattlePassTaskEnum.Season && this.OpenWeek>=this.TargetTaskList[index].row.Week))
                    {
                        cantask = true;
                        break;
                    }
                       
                }
                
            }

            // An unknown type changes no flag.
            if (type == (uint)BattlePassTaskEnum.Daily)
            {
                this.DailyTaskRedPoint = cantask;
            }
            else if (type == (uint)BattlePassTaskEnum.Week)
            {
                this.WeekTaskRedPoint = cantask;
            }
            else if (type == (uint)BattlePassTaskEnum.Season)
            {
                this.SeasonTaskRedPoint = cantask;
            }
        }

        /// <summary>
        /// Info-only book request; the unused object parameter lets it serve as a callback.
        /// </summary>
        public void AgainReqInfo(object o=null)
        {
            FetchBookInfo(false, true);
        }
    }
}
