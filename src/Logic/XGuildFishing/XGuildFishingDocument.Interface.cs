/*
 * Runs guild-hall fishing on the client: it loads the fish tables, drives the local player's
 * fishing cycle, mirrors other guild members' fishing animations, and tracks the guild fishing
 * buffs shown by the fishing dialog. The local cycle is a chain of timers. StartFishing stores the
 * player in _entity and schedules OnFishingStateChange, and each stage plays a clip and then
 * schedules the next stage after that clip's length. Server GuildFishInfo messages enter through
 * OnFishingResultGet, which updates the cached fisher list and starts per-role animation chains in
 * OtherPlayerAnimation, using playerInFishingInfos and animTimeDict as shared state. When the
 * server removes the local player, the waiting cast moves forward.
 */
using System.Collections.Generic;
using UnityEngine;
using TALNEVEX;
using System.Linq;
using System;
using XUtliPoolLib;
using XMainClient.UI;
using XMainClient.UI.UICommon;

namespace XMainClient
{
    internal class XGuildFishingDocument : XDocComponent
    {
        /// <summary>
        /// Set to false when a null result arrives or when a reconnect finds the bait already
        /// spent, and set back to true when the server removes the local player from the fishers.
        /// </summary>
        public bool LastFishingHasFish = true;
        public uint FishingLevel = 1;
        /// <summary>
        /// Animation stages for other fishers, advanced by OtherPlayerAnimation. IDLE leads to CAST
        /// and then WAIT, which repeats until a Remove message sets PULL. PULL then leads to SUC
        /// and SUCEND, after which the role's entry is dropped.
        /// </summary>
        private enum GuildFishingState
        {
            FISHING_IDLE,
            FISHING_CAST,
            FISHING_WAIT,
            FISHING_PULL,
            FISHING_SUC,
            FISHING_SUCEND,
        }
        /// <summary>
        /// Set to the server's remaining time when the local player is added, and restored to 1
        /// when the player is removed.
        /// </summary>
        private float fishingNeedTime = 1f;
        private List<ItemBrief> _fishList = new List<ItemBrief>();
        /// <summary>
        /// Fishers currently known at the pool. Add and Remove messages change it one entry at a
        /// time, and UpdateAll replaces it with the message's own list.
        /// </summary>
        private List<GuildFishData> cacheFishersDataList = new List<GuildFishData>();
        private List<GuildFishInfo> guildInfos = new List<GuildFishInfo>();
        private List<BuffData> guildFishBuffDatasList = new List<BuffData>();
        /// <summary>
        /// Pending animation timer token for each other fisher, keyed by role ID, so that a
        /// restarted chain can kill the timer still waiting.
        /// </summary>
        private Dictionary<ulong, uint> animTimeDict = new Dictionary<ulong, uint>();
        /// <summary>
        /// Current animation stage of each other fisher. Once a role's key is removed, that role's
        /// pending animation callback returns without doing anything, which ends its chain.
        /// </summary>
        private Dictionary<ulong, GuildFishingState> playerInFishingInfos = new Dictionary<ulong, GuildFishingState>();

        /// <summary>
        /// Document ID hashed from a fixed name. ID returns it so XDocuments.GetSpecificDocument
        /// can find this document.
        /// </summary>
        public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("GuildFishingDocument");
        public override uint ID { get { return uuID; } }
        /// <summary>
        /// These static tables are shared by every instance and only hold data after Execute's
        /// loader has run.
        /// </summary>
        public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();
        static XUtliPoolLib.FishInfo _fishInfo = new XUtliPoolLib.FishInfo();
        static XUtliPoolLib.GuildFishShow guildFishShow = new XUtliPoolLib.GuildFishShow();
        static XUtliPoolLib.GuildRandomFish _guildRandomFishInfo = new XUtliPoolLib.GuildRandomFish();
        public static readonly string GET_RARE_FISH_FX = "Effects/FX_Particle/UIfx/UI_yh";

        public XUtliPoolLib.FishInfo FishInfoTable
        {
            get
            {
                return _fishInfo;
            }
        }



        public XUtliPoolLib.GuildRandomFish GuildRandomFishTable
        {
            get
            {
                return _guildRandomFishInfo;
            }
        }

        public List<ItemBrief> FishList
        {
            get
            {
                return _fishList;
            }
        }

        /// <summary>
        /// Queues the three fish tables on the shared async loader and starts it with the optional
        /// callback. It then reads two config values right away, without waiting for the callback.
        /// </summary>
        public static void Execute(OnLoadedCallback callback = null)
        {
            AsyncLoader.AddTask("Table/FishInfo", _fishInfo, false);
            AsyncLoader.AddTask("Table/GuildRandomFish", _guildRandomFishInfo, false);
            AsyncLoader.AddTask("Table/GuildFishShow", guildFishShow, false);
            AsyncLoader.Execute(callback);
            // The first entry of the GuildFishItem sequence is the item ID whose bag count the
            // fishing cycle checks.
            XGuildFishingDocument.stoshID = XSingleton<XGlobalConfig>.singleton.GetSequenceList("GuildFishItem", false)[0, 0];
            // Stored as one less than the configured icon time.
            XGuildFishingDocument.buffBtnExsitTime = XSingleton<XGlobalConfig>.singleton.GetInt("GuildFishIconTime") - 1;
        }

        /// <summary>
        /// Token of the local player's pending stage timer. Each newly scheduled stage overwrites
        /// it, and ClearAll and LeaveFishing kill it.
        /// </summary>
        uint _fishingStageTimerToken = 0u;

        public uint TimerToken
        {
            get
            {
                return this._fishingStageTimerToken;
            }
        }

        /// <summary>
        /// The local player's current stage in the timer chain run by OnFishingStateChange.
        /// </summary>
        HomeFishingState _currState;
        /// <summary>
        /// The firework effect last created by CreateAndPlayFxFxFirework. It is destroyed before a
        /// new one replaces it.
        /// </summary>
        XFx _FxFirework = null;

        /// <summary>
        /// Set to the server's remaining time on Add and to 0 when the local player is removed.
        /// </summary>
        public float CurrentFishingEndTime { get { return currentFishingEndTime; } set { currentFishingEndTime = value; } }

        public float FishingNeedTime { get { return fishingNeedTime; } set { fishingNeedTime = value; } }

        public List<GuildFishData> CacheFishersDataList { get { return cacheFishersDataList; } set { cacheFishersDataList = value; } }

        public GuildFishShow GuildFishShow { get { return guildFishShow; } set { guildFishShow = value; } }

        public GuildFishInfo SelfGuildFishInfo { get { return selfGuildFishInfo; } set { selfGuildFishInfo = value; } }

        public List<GuildFishInfo> GuildInfos { get { return guildInfos; } set { guildInfos = value; } }

        /// <summary>
        /// When true, the next GET stage plays the fishing-start camera motion once and clears this
        /// flag.
        /// </summary>
        private bool m_isFirstCast;
        public bool IsFirstCast { get { return m_isFirstCast; } set { m_isFirstCast = value; } }
        public Dictionary<ulong, uint> AnimTimeDict { get { return animTimeDict; } set { animTimeDict = value; } }

        public List<BuffData> GuildFishBuffDatasList { get { return guildFishBuffDatasList; } set { guildFishBuffDatasList = value; } }

        private float currentFishingEndTime;

        /// <summary>
        /// Whether the player is near the fish pool, as last reported to SetFishingUIState.
        /// OnAddItem ignores new items while this is false.
        /// </summary>
        private bool _nearFishPoolState = false;

        /// <summary>
        /// Item ID read from config in Execute. A bag count of 0 for this item stops the cycle, and
        /// its count is taken as the reconnect snapshot.
        /// </summary>
        public static int stoshID;
        public static int buffBtnExsitTime;

        /// <summary>
        /// OnFishingStateChange returns at once while this is false, so clearing it stops the local
        /// chain even if a timer still fires.
        /// </summary>
        public bool IsFishing = false;

        /// <summary>
        /// Set by OnFishingStateStop when the server has already ended fishing. LeaveFishing then
        /// clears it instead of sending a Leave request.
        /// </summary>
        public bool ServerStopFishing = false;

        public uint CurrentExp;

        public bool MainInterfaceState;
        
        /// <summary>
        /// Bag count of the stoshID item, taken when the cycle enters WAITSERVER. OnReconnected
        /// compares it with the current count.
        /// </summary>
        private ulong _reconnectSign;

        /// <summary>
        /// Presentation row for the fishing rod. Both animation chains read the rod's clip names
        /// from it.
        /// </summary>
        private XEntityPresentation.RowData _fishingRodPresentation;
        public bool LastLevelUp = false;

        private TALNEVEX.GuildFishInfo selfGuildFishInfo;

        /// <summary>
        /// Caches the rod presentation by a fixed present ID when the document attaches, so the rod
        /// clips are ready before any fishing starts.
        /// </summary>
        public override void OnAttachToHost(XObject host)
        {
            base.OnAttachToHost(host);
            _fishingRodPresentation = XSingleton<XEntityMgr>.singleton.EntityInfo.GetByPresentID(50001u);
        }

        protected override void EventSubscribe()
        {
            base.EventSubscribe();
            // Item adds can play the rare-fish effect or resume fishing. Item removes only refresh
            // the dialog.
            RegisterEvent(XEventDefine.XEvent_AddItem, OnAddItem);
            RegisterEvent(XEventDefine.XEvent_RemoveItem, new XComponent.XEventHandler(this.OnRemoveItem));
        }
        /// <summary>
        /// Refreshes the fishing dialog when it is open. It always returns true, whatever the item.
        /// </summary>
        protected bool OnRemoveItem(XEventArgs args)
        {
            if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
            {
                DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.Refresh();
            }
            return true;
        }

        /// <summary>
        /// Resetting this flag means the next SetFishingUIState(true) in a new scene is not skipped
        /// by its same-state check.
        /// </summary>
        public override void OnLeaveScene()
        {
            base.OnLeaveScene();
            _nearFishPoolState = false;
        }

        /// <summary>
        /// After a reconnect, this handles a cast left waiting for the server by comparing the
        /// stored bag count with the current one. Example: the snapshot is 5 and the bag now holds
        /// 4 (or the snapshot is 14 and the bag holds 4), so the bait was spent. The cast then
        /// counts as empty and the chain moves on to PULL. If the bag still holds 5, the query is
        /// sent again.
        /// </summary>
        protected override void OnReconnected(XReconnectedEventArgs arg)
        {
            if (IsFishing && _currState == HomeFishingState.WAITSERVER)
            {
                if (_reconnectSign == XBagDocument.BagDoc.GetItemCount(XGuildFishingDocument.stoshID) + 1 || _reconnectSign == XBagDocument.BagDoc.GetItemCount(XGuildFishingDocument.stoshID) + 10)
                {
                    LastFishingHasFish = false;
                    OnFishingStateChange(null);

                }
                else if (_reconnectSign == XBagDocument.BagDoc.GetItemCount(XGuildFishingDocument.stoshID))
                {
                    SendFishingQuery();
                }

            }
            // Input is frozen again while fishing with the dialog open.
            if (IsFishing && DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
            {
                XSingleton<XInput>.singleton.Freezed = true;
            }
        }

        /// <summary>
        /// Sends the Join request that asks the server to resolve a cast. It is called after each
        /// PULL stage that still finds bait, and again when a reconnect finds the bait unspent. The
        /// character item document is blocked only while the fishing dialog is open.
        /// </summary>
        public void SendFishingQuery()
        {


            XCharacterItemDocument doc3 = XDocuments.GetSpecificDocument<XCharacterItemDocument>(XCharacterItemDocument.uuID);

            if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
            {
                doc3.ToggleBlock(true);
            }

            RpcC2M_RequestGuildFish rpc = new RpcC2M_RequestGuildFish();
            rpc.oArg.operation = GuildFishOperation.Join;
            XSingleton<XClientNetwork>.singleton.Send(rpc);

        }

        /// <summary>
        /// Kills only the local stage timer. Other fishers' animation timers in animTimeDict stay
        /// as they are.
        /// </summary>
        public void ClearAll()
        {
            XSingleton<XTimerMgr>.singleton.KillTimer(_fishingStageTimerToken);
        }

        /// <summary>
        /// Sends a server fishing update to a handler chosen by UpdateType. Remove and LeaveFish
        /// share one handler. Modify, and any type not listed, changes nothing.
        /// </summary>
        public void OnFishingResultGet(TALNEVEX.GuildFishInfo info)
        {
            if (info == null)
            {
                LastFishingHasFish = false;
                return;
            }
            switch (info.UpdateType)
            {
                case TALNEVEX.UpdateGuildFishType.Add:
                    FishingInfoAdd(info);

                    break;
                case TALNEVEX.UpdateGuildFishType.Remove:
                case UpdateGuildFishType.LeaveFish:
                    FishingInfoRemoveAndLeave(info);

                    break;
                case UpdateGuildFishType.Notify:
                    FishingInfoNotify(info);
                    break;
                case UpdateGuildFishType.UpdateAll:
                    FishingInfoUpdateAll(info);

                    break;
                case UpdateGuildFishType.Modify:
                    break;

                case UpdateGuildFishType.BuffOver:
                    FishingInfoBuffOver(info);

                    break;
            }
        }

        /// <summary>
        /// The first pass finds the local player among the new fishers and copies the server's
        /// remaining time into both the end time and the needed time, so progress starts from the
        /// full duration.
        /// </summary>
        void FishingInfoAdd(TALNEVEX.GuildFishInfo info)
        {
            bool buffExist = false;
            for (int i = 0; i < info.fishers.Count; i++)
            {
                GuildFishData newFisher = info.fishers[i];
                if (XSingleton<XEntityMgr>.singleton.Player != null && newFisher.Id == XSingleton<XEntityMgr>.singleton.Player.ID)
                {
                    this.currentFishingEndTime = info.remaintime;
                    this.fishingNeedTime = info.remaintime;
                    if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.RefreshProgress();
                    }
                    break;
                }
            }
            // The second pass caches each fisher not already known. For other players it attaches
            // a fishing component and starts their animation chain from IDLE after 0.5 seconds,
            // killing any timer still pending for them. The pass stops as soon as one fisher in
            // the message is already cached.
            for (int i = 0; i < info.fishers.Count; i++)
            {
                GuildFishData newFisher = info.fishers[i];
                foreach (GuildFishData data in cacheFishersDataList)
                {
                    if (data.Id == newFisher.Id)
                    {
                        buffExist = true;
                        break;
                    }
                }
                if (buffExist)
                {
                    break;
                }
                // Contains compares list entries, while the loop above compares IDs.
                if (!cacheFishersDataList.Contains(newFisher))
                {
                    cacheFishersDataList.Add(newFisher);
                    if (XSingleton<XEntityMgr>.singleton.Player != null && newFisher.Id != XSingleton<XEntityMgr>.singleton.Player.ID)
                    {
                        XEntity entity = XSingleton<XEntityMgr>.singleton.GetEntity(newFisher.Id);
                        if (entity != null)
                        {
                            XRole role = entity as XRole;

                            if (role == null)
                            {
                                return;
                            }
                            if (!(role.GetXComponent(XFishingComponent.uuID) is XFishingComponent))
                            {
                                (XSingleton<XComponentMgr>.singleton.CreateComponent(role, XFishingComponent.uuID) as XFishingComponent).Attached();
                            }
                            if (!playerInFishingInfos.ContainsKey(newFisher.Id))
                            {
                                playerInFishingInfos.Add(newFisher.Id, GuildFishingState.FISHING_IDLE);
                                if (!animTimeDict.ContainsKey(newFisher.Id))
                                {
                                    uint t = XSingleton<XTimerMgr>.singleton.SetTimer(0.5f, new XTimerMgr.ElapsedEventHandler(this.OtherPlayerAnimation), role);
                                    animTimeDict.Add(newFisher.Id, t);
                                }
                                else
                                {
                                    XSingleton<XTimerMgr>.singleton.KillTimer(animTimeDict[newFisher.Id]);
                                    animTimeDict[newFisher.Id] = XSingleton<XTimerMgr>.singleton.SetTimer(0.5f, new XTimerMgr.ElapsedEventHandler(this.OtherPlayerAnimation), role);
                                }
                            }
                        }
                    }
                }
                // The dialog is refreshed after each fisher in the message, not only once at the
                // end.
                if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
                {
                    DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.Refresh();
                }
            }
        }

        /// <summary>
        /// The first pass handles the local player: it resets the progress times, marks the last
        /// cast as having a fish, and calls OnFishingStateChange, which moves a waiting cast from
        /// WAITSERVER to PULL.
        /// </summary>
        void FishingInfoRemoveAndLeave(TALNEVEX.GuildFishInfo info)
        {
            for (int i = 0; i < info.fishers.Count; i++)
            {
                GuildFishData newFisher = info.fishers[i];
                if (XSingleton<XEntityMgr>.singleton.Player != null && newFisher.Id == XSingleton<XEntityMgr>.singleton.Player.ID)
                {
                    this.currentFishingEndTime = 0f;
                    this.fishingNeedTime = 1f;
                    if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.RefreshProgress();
                    }
                    LastFishingHasFish = true;
                    OnFishingStateChange(null);
                    break;
                }
            }
            // The second pass removes each listed fisher from the cache. For other players,
            // LeaveFish detaches their fishing component and restores their previous state, while
            // Remove replays the pull, win and idle animations.
            for (int i = 0; i < info.fishers.Count; i++)
            {
                GuildFishData newFisher = info.fishers[i];
                // The index advances only when nothing is removed, because Remove shifts the later
                // entries down into slot j.
                for (int j = 0; j < cacheFishersDataList.Count;)
                {
                    GuildFishData t = cacheFishersDataList[j];
                    if (t.Id == newFisher.Id)
                    {
                        cacheFishersDataList.Remove(t);
                        if (XSingleton<XEntityMgr>.singleton.Player != null && newFisher.Id != XSingleton<XEntityMgr>.singleton.Player.ID)
                        {
                            XEntity entity = XSingleton<XEntityMgr>.singleton.GetEntity(newFisher.Id);
                            if (entity != null)
                            {
                                XRole role = entity as XRole;

                                if (role == null)
                                {
                                    return;
                                }
                                else
                                {
                                    if (info.UpdateType == TALNEVEX.UpdateGuildFishType.LeaveFish)
                                    {
                                        role.DetachComponent(XFishingComponent.uuID);
                                        role.PlayStateBack();
                                        // The state entry is removed straight after scheduling
                                        // this callback, so the callback finds no state for the
                                        // role and returns without playing anything.
                                        if (playerInFishingInfos.ContainsKey(newFisher.Id) && animTimeDict.ContainsKey(newFisher.Id) && animTimeDict.ContainsKey(newFisher.Id))
                                        {
                                            XSingleton<XTimerMgr>.singleton.SetTimer(0.5f, new XTimerMgr.ElapsedEventHandler(this.OtherPlayerAnimation), role);
                                            playerInFishingInfos.Remove(newFisher.Id);
                                            animTimeDict.Remove(newFisher.Id);
                                        }
                                        // This return leaves the whole method, so the dialog
                                        // refresh at the end does not run for a LeaveFish message.
                                        return;
                                    }
                                    if (!(role.GetXComponent(XFishingComponent.uuID) is XFishingComponent))
                                    {
                                        (XSingleton<XComponentMgr>.singleton.CreateComponent(role, XFishingComponent.uuID) as XFishingComponent).Attached();
                                    }
                                    // Only roles that already have an animation entry switch to
                                    // PULL, and their chain restarts 0.5 seconds later so the
                                    // pull, win and idle clips play in order.
                                    if (playerInFishingInfos.ContainsKey(newFisher.Id))
                                    {
                                        playerInFishingInfos[newFisher.Id] = GuildFishingState.FISHING_PULL;
                                        if (!animTimeDict.ContainsKey(newFisher.Id))
                                        {
                                            uint t1 = XSingleton<XTimerMgr>.singleton.SetTimer(0.5f, new XTimerMgr.ElapsedEventHandler(this.OtherPlayerAnimation), role);
                                            animTimeDict.Add(newFisher.Id, t1);
                                        }
                                        else
                                        {
                                            XSingleton<XTimerMgr>.singleton.KillTimer(animTimeDict[newFisher.Id]);
                                            animTimeDict[newFisher.Id] = XSingleton<XTimerMgr>.singleton.SetTimer(0.5f, new XTimerMgr.ElapsedEventHandler(this.OtherPlayerAnimation), role);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        j++;
                    }
                }
            }
            if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
            {
                DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.Refresh();
                DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.ProcessBuff();
            }
        }

        /// <summary>
        /// Notify messages matter here only when they carry a buff.
        /// </summary>
        void FishingInfoNotify(TALNEVEX.GuildFishInfo info)
        {
            if (info.buff.bufftype != GuildFishBuffType.GuildBuffNone)
            {
                DealWithBuff(info);
            }
        }

        void FishingInfoUpdateAll(TALNEVEX.GuildFishInfo info)
        {
            if (info.UpdateType == UpdateGuildFishType.UpdateAll)
            {
                // The cache becomes the message's own list object.
                cacheFishersDataList = info.fishers;
                // A buff is restored only when it has a type, a nonzero remaining time and a
                // nonzero value. It enters the list already counting down.
                if (info.buff.remaintime != 0 && info.buff.value != 0 && info.buff.bufftype != GuildFishBuffType.GuildBuffNone)
                {
                    RereshBuffState(info.buff);
                }
                if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
                {
                    DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.Refresh();
                }
            }
        }

        /// <summary>
        /// The end of a buff is only logged. The buff list is left unchanged.
        /// </summary>
        void FishingInfoBuffOver(TALNEVEX.GuildFishInfo info)
        {
            XSingleton<XDebug>.singleton.AddLog("BUFF持续 时间结束");
        }

        /// <summary>
        /// Timer callback for another fisher. The object passed in is the role. Each call moves the
        /// role to its next stage, plays the character clip and the matching rod clip, and
        /// schedules itself again after the clip's length. Example: IDLE plays the idle clip, sets
        /// CAST and waits a fixed 2 seconds. CAST then plays the cast clip and waits its length.
        /// WAIT replays the wait clip until a Remove message sets PULL.
        /// </summary>
        void OtherPlayerAnimation(object o = null)
        {
            float t = 5f;

            XRole role = o as XRole;
            if (role == null)
            {
                return;
            }
            if (!playerInFishingInfos.ContainsKey(role.ID))
            {
                return;
            }
            switch (playerInFishingInfos[role.ID])
            {
                case GuildFishingState.FISHING_IDLE:
                    playerInFishingInfos[role.ID] = GuildFishingState.FISHING_CAST;


                    t = role.PlaySpecifiedAnimationGetLength(role.Present.PresentLib.FishingIdle);
                    // A negative clip length ends the chain here, with no further timer, and
                    // leaves the stage already changed.
                    if (t < 0f)
                    {
                        return;
                    }
                    role.Equipment.PlayFishingRodAnimation(_fishingRodPresentation.FishingIdle);
                    t = 2.0f;
                    break;

                case GuildFishingState.FISHING_CAST:
                    playerInFishingInfos[role.ID] = GuildFishingState.FISHING_WAIT;


                    t = role.PlaySpecifiedAnimationGetLength(role.Present.PresentLib.FishingCast);
                    if (t < 0f)
                    {
                        return;
                    }
                    role.Equipment.PlayFishingRodAnimation(_fishingRodPresentation.FishingCast);
                    break;

                case GuildFishingState.FISHING_WAIT:
                    t = role.PlaySpecifiedAnimationGetLength(role.Present.PresentLib.FishingWait);
                    if (t < 0f)
                    {
                        return;
                    }
                    role.Equipment.PlayFishingRodAnimation(_fishingRodPresentation.FishingWait);
                    break;
                case GuildFishingState.FISHING_PULL:
                    playerInFishingInfos[role.ID] = GuildFishingState.FISHING_SUC;


                    t = role.PlaySpecifiedAnimationGetLength(role.Present.PresentLib.FishingPull);
                    if (t < 0f)
                    {
                        return;
                    }
                    role.Equipment.PlayFishingRodAnimation(_fishingRodPresentation.FishingPull);
                    break;
                case GuildFishingState.FISHING_SUC:
                    playerInFishingInfos[role.ID] = GuildFishingState.FISHING_SUCEND;


                    t = role.PlaySpecifiedAnimationGetLength(role.Present.PresentLib.FishingWin);
                    if (t < 0f)
                    {
                        return;
                    }
                    role.Equipment.PlayFishingRodAnimation(_fishingRodPresentation.FishingWin);
                    break;
                case GuildFishingState.FISHING_SUCEND:
                    // The final idle clip plays and the role's entry is removed. The one extra
                    // scheduled call then returns at the key check above.
                    t = role.PlaySpecifiedAnimationGetLength(role.Present.PresentLib.FishingIdle);
                    if (t < 0f)
                    {
                        return;
                    }
                    role.Equipment.PlayFishingRodAnimation(_fishingRodPresentation.FishingIdle);
                    playerInFishingInfos.Remove(role.ID);
                    break;
            }
            // Only a positive length reschedules the chain. The new token replaces the role's
            // entry in animTimeDict.
            if (t > 0f)
            {
                animTimeDict[role.ID] = XSingleton<XTimerMgr>.singleton.SetTimer(t, new XTimerMgr.ElapsedEventHandler(this.OtherPlayerAnimation), o);
            }
        }

        /// <summary>
        /// Adds a buff from a Notify message. A ReduceCD buff with time left is merged into an
        /// existing ReduceCD entry that still has time left by replacing that entry's data, and no
        /// new entry is created. Any other buff is appended in the ReadyForRoll stage, and the open
        /// dialog shows its tips.
        /// </summary>
        void DealWithBuff(TALNEVEX.GuildFishInfo info)
        {
            if (info.buff == null || info.buff.bufftype == GuildFishBuffType.GuildBuffNone)
            {
                return;
            }
            BuffData tempData;
            foreach (BuffData data in guildFishBuffDatasList)
            {
                if (data.Buff.bufftype == GuildFishBuffType.GuildBuffReduceCD && data.Buff.remaintime != 0 && info.buff.bufftype == GuildFishBuffType.GuildBuffReduceCD && info.buff.remaintime != 0)
                {
                    data.Buff = info.buff;
                    return;
                }
            }
            tempData = new BuffData(info.buff, GuildBuffStage.ReadyForRoll);
            guildFishBuffDatasList.Add(tempData);
            if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
            {
                DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.ShowTipsAndProcessBuff(false, true);
            }
        }

        /// <summary>
        /// Restores a buff that is already running, adding it in the CounitngEndTime stage. A
        /// ReduceCD buff is skipped when a ReduceCD entry is already counting and the new one has
        /// both time and value. Otherwise a ReduceCD buff goes to the front of the list and any
        /// other buff goes to the back.
        /// </summary>
        public void RereshBuffState(TALNEVEX.GuildBuffData buff)
        {
            if (buff == null || buff.bufftype == GuildFishBuffType.GuildBuffNone)
            {
                return;
            }
            BuffData tempData = new BuffData(buff, GuildBuffStage.CounitngEndTime);
            for (int i = 0; i < guildFishBuffDatasList.Count; i++)
            {
                BuffData temp = guildFishBuffDatasList[i];
                if (temp.Buff.bufftype == GuildFishBuffType.GuildBuffReduceCD && temp.Stage == GuildBuffStage.CounitngEndTime && buff.bufftype == GuildFishBuffType.GuildBuffReduceCD && buff.remaintime != 0 && buff.value != 0)
                {
                    return;
                }
            }
            if (buff.bufftype != GuildFishBuffType.GuildBuffReduceCD)
            {
                guildFishBuffDatasList.Add(tempData);
            }
            else
            {
                guildFishBuffDatasList.Insert(0, tempData);
            }
            if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
            {
                DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.ShowTipsAndProcessBuff(false, true);
            }
        }

        /// <summary>
        /// Removes the first entry in the Rolling stage, and only that one.
        /// </summary>
        public void ArrangementBuff()
        {
            for (int i = 0; i < guildFishBuffDatasList.Count; i++)
            {
                BuffData data = guildFishBuffDatasList[i];
                if (data.Buff != null && data.Stage == GuildBuffStage.Rolling)
                {
                    guildFishBuffDatasList.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Puts the player and the rod back to their idle clips and hides the fishing tips. It does
        /// not clear IsFishing or touch the stage timer.
        /// </summary>
        public void StopFishing()
        {
            XSingleton<XEntityMgr>.singleton.Player.PlaySpecifiedAnimation(_entity.Present.PresentLib.FishingIdle);
            _entity.Equipment.PlayFishingRodAnimation(_fishingRodPresentation.FishingIdle);
            if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
            {
                DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.SetFishingTipsState(false);
            }
        }

        /// <summary>
        /// Restarts the local chain by calling OnFishingStateChange after 1 second, with the stage
        /// left as it was, and shows the fishing tips again.
        /// </summary>
        public void ContinueFishing()
        {
            this._fishingStageTimerToken = XSingleton<XTimerMgr>.singleton.SetTimer(1.0f, OnFishingStateChange, null);
            if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
            {
                DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.SetFishingTipsState(true);
            }
        }

        /// <summary>
        /// Plays the rare-fish sound and firework at the dialog's firework anchor, destroying the
        /// previous firework first.
        /// </summary>
        public void CreateAndPlayFxFxFirework()
        {
            // Because && binds tighter than ||, this returns when the dialog is hidden and has no
            // behaviour, or when the firework anchor is null.
            if (!DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible() && DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.uiBehaviour == null || DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.uiBehaviour.m_FxFirework == null)
            {
                return;
            }
            XSingleton<XAudioMgr>.singleton.PlayUISound("Audio/UI/zhuanzhi", true, AudioChannel.Action);

            DestroyFx(_FxFirework);
            _FxFirework = XSingleton<XFxMgr>.singleton.CreateFx(GET_RARE_FISH_FX, null, true);
            _FxFirework.Play(DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.uiBehaviour.m_FxFirework.transform, Vector3.zero, Vector3.one, 1f, true, false);
        }


        /// <summary>
        /// Does nothing for a null effect. Otherwise it hands the effect to the effect manager to
        /// destroy.
        /// </summary>
        public void DestroyFx(XFx fx)
        {
            if (fx == null)
            {
                return;
            }
            XSingleton<XFxMgr>.singleton.DestroyFx(fx, true);
            fx = null;
        }


        /// <summary>
        /// Sends a claim for the first buff in the Rolling stage and removes that buff from the
        /// list. Any later Rolling entries are left for another call.
        /// </summary>
        public void GetBuffSuc()
        {
            for (int i = 0; i < guildFishBuffDatasList.Count; i++)
            {
                BuffData data = guildFishBuffDatasList[i];
                if (data.Stage == GuildBuffStage.Rolling)
                {
                    RpcC2M_GetGuildFishBuff rpc = new RpcC2M_GetGuildFishBuff();
                    rpc.oArg.bufftype = data.Buff.bufftype;
                    XSingleton<XClientNetwork>.singleton.Send(rpc);
                    guildFishBuffDatasList.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Leaves the pool. If the server already stopped fishing, the flag is consumed and no
        /// Leave request goes out. Otherwise a Leave request is sent.
        /// </summary>
        public void LeaveFishing()
        {
            if (ServerStopFishing)
            {
                ServerStopFishing = false;
            }
            else
            {
                RpcC2M_RequestGuildFish rpc = new RpcC2M_RequestGuildFish();
                rpc.oArg.operation = GuildFishOperation.Leave;
                XSingleton<XClientNetwork>.singleton.Send(rpc);
            }

            // Only ReduceCD buffs that are counting down survive leaving. Example: a list of
            // [ReduceCD counting, ReduceCD ReadyForRoll, another type] keeps only its first entry.
            // The index advances only when an entry is kept.
            for (int i = 0; i < guildFishBuffDatasList.Count;)
            {
                BuffData temp = guildFishBuffDatasList[i];
                if (temp.Buff.bufftype != GuildFishBuffType.GuildBuffReduceCD || temp.Stage != GuildBuffStage.CounitngEndTime)
                {
                    guildFishBuffDatasList.Remove(temp);
                }
                else
                {
                    i++;
                }
            }
            if (XSingleton<XEntityMgr>.singleton.Player != null)
            {
                XSingleton<XEntityMgr>.singleton.Player.DetachComponent(XFishingComponent.uuID);
            }
            // Clearing IsFishing before killing the timer means that even a stage callback already
            // due returns at its guard.
            this.IsFishing = false;
            XSingleton<XTimerMgr>.singleton.KillTimer(_fishingStageTimerToken);

        }

        /// <summary>
        /// Starts local fishing. It stops any dance request, stores the player in _entity, makes
        /// sure the fishing component is attached, and schedules the first stage. _entity has to be
        /// set before SetStartFishingState, which reads its presentation.
        /// </summary>
        public void StartFishing()
        {
            XDanceDocument.Doc.ReqStopJustDance();

            _entity = XSingleton<XEntityMgr>.singleton.Player;
            if (_entity.GetXComponent(XFishingComponent.uuID) == null)
            {
                XSingleton<XComponentMgr>.singleton.CreateComponent(_entity, XFishingComponent.uuID).Attached();
            }
            SetStartFishingState();
            // This is set after the first stage is scheduled, but still before that 1-second timer
            // can fire its guard check.
            this.IsFishing = true;
            if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
            {
                DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.SetFishingTipsState(true);
            }

        }


        /// <summary>
        /// Puts the chain at GET, plays the idle clips, and schedules the first stage change after
        /// 1 second.
        /// </summary>
        void SetStartFishingState()
        {
            _currState = HomeFishingState.GET;
            XSingleton<XEntityMgr>.singleton.Player.PlaySpecifiedAnimation(_entity.Present.PresentLib.FishingIdle);
            _entity.Equipment.PlayFishingRodAnimation(_fishingRodPresentation.FishingIdle);
            _fishingStageTimerToken = XSingleton<XTimerMgr>.singleton.SetTimer(1f, OnFishingStateChange, null);
        }


        /// <summary>
        /// One step of the local fishing cycle, run by its own timer or by server and reconnect
        /// handlers. GET plays the cast clip and sets CAST. CAST plays the wait clip and sets WAIT
        /// with a fixed 2-second delay. WAIT snapshots the bait count and sets WAITSERVER.
        /// WAITSERVER plays the pull clip and sets PULL. PULL plays the win clip and then either
        /// stops for lack of bait or queries the server.
        /// </summary>
        void OnFishingStateChange(object o = null)
        {
            // The guard covers fishing having ended, the player being gone, or StartFishing never
            // having stored _entity.
            if (!IsFishing || XSingleton<XEntityMgr>.singleton.Player == null || _entity == null)
            {
                return;
            }
            float t = 5f;
            switch (_currState)
            {
                case HomeFishingState.CAST:
                    _currState = HomeFishingState.WAIT;
                    t = XSingleton<XEntityMgr>.singleton.Player.PlaySpecifiedAnimationGetLength(_entity.Present.PresentLib.FishingWait);
                    if (t < 0f)
                    {
                        // When a clip cannot be played, its length comes back negative and fishing
                        // is abandoned.
                        ErrorLeaveFishing();
                        return;
                    }
                    _entity.Equipment.PlayFishingRodAnimation(_fishingRodPresentation.FishingWait);
                    t = 2.0f;
                    XSingleton<XDebug>.singleton.AddGreenLog("state = wait, time = 2.0");
                    break;

                case HomeFishingState.WAIT:
                    _currState = HomeFishingState.WAITSERVER;
                    _reconnectSign = XBagDocument.BagDoc.GetItemCount(XGuildFishingDocument.stoshID);
                    // A negative delay schedules no timer. The chain waits here until a server
                    // Remove message or a reconnect calls this method again.
                    t = -1;
                    XSingleton<XDebug>.singleton.AddGreenLog("state = wait server, time = infinite");
                    break;

                case HomeFishingState.WAITSERVER:
                    _currState = HomeFishingState.PULL;
                    t = XSingleton<XEntityMgr>.singleton.Player.PlaySpecifiedAnimationGetLength(_entity.Present.PresentLib.FishingPull);
                    if (t < 0f)
                    {
                        ErrorLeaveFishing();
                        return;
                    }
                    _entity.Equipment.PlayFishingRodAnimation(_fishingRodPresentation.FishingPull);

                    break;

                case HomeFishingState.PULL:
                    t = XSingleton<XEntityMgr>.singleton.Player.PlaySpecifiedAnimationGetLength(_entity.Present.PresentLib.FishingWin);

                    if (t < 0f)
                    {
                        ErrorLeaveFishing();
                        return;
                    }
                    if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
                    {
                        DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.ProcessBuff();
                    }
                    _entity.Equipment.PlayFishingRodAnimation(_fishingRodPresentation.FishingWin);
                    XSingleton<XDebug>.singleton.AddGreenLog("state = win, time = ", t.ToString());

                    // With no bait left, a shop tip is shown and the chain pauses without a timer.
                    // OnAddItem resumes it through ContinueFishing once the item comes back.
                    if (XBagDocument.BagDoc.GetItemCount(XGuildFishingDocument.stoshID) == 0)
                    {
                        XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("GuildFishShopGo"), "fece00");
                        this.StopFishing();
                        return;
                    }
                    else
                    {
                        // With bait left, the next cast is requested from the server. The delay of
                        // 0 means no timer is scheduled here.
                        SendFishingQuery();
                        XSingleton<XTimerMgr>.singleton.KillTimer(_fishingStageTimerToken);
                        t = 0;
                    }
                    break;

                case HomeFishingState.GET:

                    // The start camera motion plays on the first cast only, fired as an event with
                    // the player as its target.
                    if (IsFirstCast)
                    {
                        IsFirstCast = false;
                        XCameraMotionData motion = new XCameraMotionData();
                        motion.Motion = "Animation/Main_Camera/Main_Camera_fishing_start";
                        motion.AutoSync_At_Begin = false;
                        motion.Coordinate = CameraMotionSpace.World;
                        motion.Follow_Position = true;
                        motion.LookAt_Target = false;
                        motion.At = 0f;
                        
                        XCameraMotionEventArgs args = XEventPool<XCameraMotionEventArgs>.GetEvent();
                        args.Motion = motion;
                        args.Target = XSingleton<XEntityMgr>.singleton.Player;
                        args.Trigger = "ToEffect";
                        args.Firer = XSingleton<XScene>.singleton.GameCamera;
                        XSingleton<XEventMgr>.singleton.FireEvent(args);
                    }
                
                    _currState = HomeFishingState.CAST;
                    t = XSingleton<XEntityMgr>.singleton.Player.PlaySpecifiedAnimationGetLength(_entity.Present.PresentLib.FishingCast);
                    if (t < 0f)
                    {
                        ErrorLeaveFishing();
                        return;
                    }
                    _entity.Equipment.PlayFishingRodAnimation(_fishingRodPresentation.FishingCast);
                    XSingleton<XDebug>.singleton.AddGreenLog("state = cast, time = ", t.ToString());

                    break;
            }
            if (t > 0f)
            {
                _fishingStageTimerToken = XSingleton<XTimerMgr>.singleton.SetTimer(t, this.OnFishingStateChange, null);
            }
        }

 

        /// <summary>
        /// Shows or hides the fishing UI when the player reaches or leaves the pool, but only in
        /// the guild hall and only when the state actually changes.
        /// </summary>
        public void SetFishingUIState(bool state)
        {
            if (XSingleton<XScene>.singleton.SceneType != TALNEVEX.SceneType.SCENE_GUILD_HALL)
            {
                return;
            }
            if (state == _nearFishPoolState)
            {
                return;
            }
            _nearFishPoolState = state;
            DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.SetUIState(state);
        }

        /// <summary>
        /// Leaves fishing through the dialog's close button when the dialog is open, so its own
        /// close handling runs. Otherwise it calls LeaveFishing directly.
        /// </summary>
        public void ErrorLeaveFishing()
        {
            if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
            {
                DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.OnCloseBtnClick(null);
            }
            else
            {
                LeaveFishing();
            }
        }

        /// <summary>
        /// Runs only near the pool. The guild level, capped by the number of items added, picks a
        /// GuildFishShow row and also how many added items are checked against that row's rare
        /// list. Example: guild level 5 with 3 items gives level 3, so row index 2 is used and
        /// items 0 to 2 are checked. Each rare match plays the firework.
        /// </summary>
        protected bool OnAddItem(XEventArgs args)
        {
            if (!_nearFishPoolState)
            {
                return true;
            }
            XGuildDocument guildDoc = XDocuments.GetSpecificDocument<XGuildDocument>(XGuildDocument.uuID);
            XAddItemEventArgs xaddItemEventArgs = (args as XAddItemEventArgs);
            int level = (int)guildDoc.Level;
            if (guildDoc.Level > xaddItemEventArgs.items.Count)
            {
                level = xaddItemEventArgs.items.Count;
            }
            if (GuildFishShow.Table.Length == 0)
            {
                return true;
            }
            List<uint> temp = GuildFishShow.Table[level - 1].SparesShow.ToList();
            for (int i = 0; i < level; i++)
            {
                if (temp.Contains((uint)xaddItemEventArgs.items[i].itemID))
                {
                    CreateAndPlayFxFxFirework();
                }
                // Resumes a paused cycle when bait is added and the added count equals the bag's
                // new count, meaning the bag was empty before, while the dialog's in-fishing frame
                // is active.
                if (xaddItemEventArgs.items[i].itemID == stoshID && DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible() && DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.uiBehaviour.m_InFishingFrame.activeInHierarchy && xaddItemEventArgs.items[i].itemCount == (long)XBagDocument.BagDoc.GetItemCount(XGuildFishingDocument.stoshID))
                {
                    ContinueFishing();
                }
            }
            return true;
        }

        /// <summary>
        /// Passes the guild red-packet icon state to the fishing dialog. The status is the
        /// document's counter when it is positive, and 0 otherwise.
        /// </summary>
        public void RefreshRedpackH5ButtonState(XSysDefine sysID)
        {
            XGuildRedPacketDocument guildRedDoc = XDocuments.GetSpecificDocument<XGuildRedPacketDocument>(XGuildRedPacketDocument.uuID);
            bool bShow = (guildRedDoc.bHasShowIconRedPacket > 0);
            int status = 0;
            if (bShow)
            {
                status = guildRedDoc.bHasShowIconRedPacket;
            }
            if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
            {
                DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.RefreshRedPackBtn(sysID, bShow, status);
            }   
        }

        /// <summary>
        /// Stores the state and asks the main interface, when it is visible, to refresh the
        /// guild-fish double button.
        /// </summary>
        public void SetMainInterfaceBtnState(bool state)
        {
            MainInterfaceState = state;
            if (DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.IsVisible())
            {
                DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.RefreshH5ButtonState(XSysDefine.XSys_GuildFish_Double, true);
            }
        }

        /// <summary>
        /// Static handler for appearance changes. A switch into the fishing look is ignored. Any
        /// other role just loses its fishing component. For the local player who is fishing, it
        /// marks the stop as server-driven, so no Leave request is sent, clears the fish list and
        /// leaves.
        /// </summary>
        public static void OnFishingStateStop(OutLookStateType newType, XEntity entity)
        {
            if (newType == OutLookStateType.OutLook_Fish)
            {
                return;
            }
            XRole role = entity as XRole;
            if (role.Attributes.RoleID != XSingleton<XAttributeMgr>.singleton.XPlayerData.RoleID)
            {
                XSingleton<XDebug>.singleton.AddGreenLog("outlook delete fishingRom.");
                role.DetachComponent(XFishingComponent.uuID);
                return;
            }
            XGuildFishingDocument doc = XDocuments.GetSpecificDocument<XGuildFishingDocument>(XGuildFishingDocument.uuID);
            if (doc.IsFishing)
            {
                doc.ServerStopFishing = true;
                doc.FishList.Clear();
                doc.ErrorLeaveFishing();
            }
        }
    }
}
