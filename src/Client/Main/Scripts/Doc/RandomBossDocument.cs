/*
 * Client-side state and network requests for random bosses: rare bosses, guild bosses, their
 * damage rankings and the small teams that form inside a boss scene. Requests go out through the
 * client network singleton, and the matching receive methods store the replies in list fields.
 * They then refresh whichever UI handler, assigned from outside into the public fields, is present
 * and visible. Scene type decides how a reply is used: in the hall or guild hall boss lists are
 * stored, while in a world boss scene only the entry for the current scene updates the rank
 * handler. Four shared static tables must be loaded through Execute before the table lookups and
 * reward lists give results.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI;
using XMainClient.UI.UICommon;

namespace XMainClient
{
    internal class XRandomBossDocument : XDocComponent, IWorldBossBattleSource, IRankSource
    {
        /// <summary>
        /// Returns the static hash of the class name, so every instance reports the same document
        /// id.
        /// </summary>
        public override uint ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return XRandomBossDocument.uuID;
            }
        }

        /// <summary>
        /// Resets the invite count through the field, not the setter, so no main-interface button
        /// refresh happens at attach time. It also caches the world boss document for the
        /// guild-boss scene checks in OnEnterSceneFinally and OnReconnected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnAttachToHost(XObject host)
        {
            base.OnAttachToHost(host);
            this.m_InvitedCount = 0;
            this._world_doc = XDocuments.GetSpecificDocument<XWorldBossDocument>(XWorldBossDocument.uuID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDetachFromHost()
        {
            base.OnDetachFromHost();
        }

        /// <summary>
        /// Three separate checks run on every scene entry. In the Hall stage it fetches pending
        /// invites and refreshes the guild boss button. In a world boss scene that is also a guild
        /// boss scene it asks for the remaining time. In any world boss scene, a player who is not
        /// spectating and not in a team gets the random boss UI cached to reopen back in the Hall.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnEnterSceneFinally()
        {
            base.OnEnterSceneFinally();
            if (XSingleton<XGame>.singleton.CurrentStage.Stage == EXStage.Hall)
            {
                this.ReqInvitedList();
                DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.RefreshH5ButtonState(XSysDefine.XSys_RandBoss_GuildBoss, true);
            }
            // The null check on the cached world boss document guards against a scene entry before
            // OnAttachToHost has run.
            if (XSingleton<XScene>.singleton.SceneType == SceneType.SCENE_WORLDBOSS && this._world_doc != null && this._world_doc.IsGuildBossScene())
            {
                this.ReqGuildBossLeftTime();
            }
            if (XSingleton<XScene>.singleton.SceneType == SceneType.SCENE_WORLDBOSS)
            {
                XTeamDocument specificDocument = XDocuments.GetSpecificDocument<XTeamDocument>(XTeamDocument.uuID);
                if (!XSingleton<XScene>.singleton.bSpectator && !specificDocument.bInTeam)
                {
                    XSingleton<XUICacheMgr>.singleton.CacheUI(XSysDefine.Xsys_RandomBoss, EXStage.Hall);
                }
            }
        }

        /// <summary>
        /// Queues the four static tables on the shared loader and then starts it; the callback, if
        /// given, is handed to the loader. The tables are static, so one load serves every
        /// instance, and lookups such as GetBossTableData depend on it having finished.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
        public static void Execute(OnLoadedCallback callback = null)
        {
            AsyncLoader.AddTask("Table/Boss", XRandomBossDocument.m_BossTableData, false);
            AsyncLoader.AddTask("Table/RandomGuildBossRankReward", XRandomBossDocument.m_RandGuildBossRankReward, false);
            AsyncLoader.AddTask("Table/RandomBossRewardTable", XRandomBossDocument.m_RandomBossReward, false);
            AsyncLoader.AddTask("Table/GuildAuctReward", XRandomBossDocument.m_GuildAuctReward, false);
            AsyncLoader.Execute(callback);
        }

        /// <summary>
        /// Builds a random boss request for the given operation. Only the invite operation fills
        /// extra fields, the invited role from param and the current scene id. The invite-list
        /// fetch and any other operation send just the request type, so param is ignored for them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReqTeamOp(RandomBossReqType op, ulong param = 0UL)
        {
            RpcC2M_RandomBossRequest rpcC2M_RandomBossRequest = new RpcC2M_RandomBossRequest();
            rpcC2M_RandomBossRequest.oArg.request = op;
            switch (op)
            {
                case RandomBossReqType.RandomBoss_TeamInviteListInfo:
                    break;
                case RandomBossReqType.RandomBoss_TeamInvite:
                rpcC2M_RandomBossRequest.oArg.invited_roleid = param;
                rpcC2M_RandomBossRequest.oArg.sceneid = XSingleton<XScene>.singleton.SceneID;
                    break;
                default:
                    break;
            }
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_RandomBossRequest);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void PostUpdate(float fDeltaT)
        {
            base.PostUpdate(fDeltaT);
        }

        /// <summary>
        /// Repeats the guild-boss left-time request after a reconnect, under the same condition
        /// used on scene entry, so the battle timer is set again from the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnReconnected(XReconnectedEventArgs arg)
        {
            if (XSingleton<XScene>.singleton.SceneType == SceneType.SCENE_WORLDBOSS && this._world_doc != null && this._world_doc.IsGuildBossScene())
            {
                this.ReqGuildBossLeftTime();
            }
        }

        /// <summary>
        /// Looks a row up by boss id in the static boss table; the result depends on Execute having
        /// loaded that table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
        public BossTable.RowData GetBossTableData(uint bossid)
        {
            return XRandomBossDocument.m_BossTableData.GetByBossID(bossid);
        }

        /// <summary>
        /// The index is kept until the reply arrives, because the receive methods pass
        /// CurrentRareIndex or CurrentGuildIndex to the handler's RefreshHandler. With isreset
        /// true, both indices are forced to 0 whatever index was passed. Example: (true, 3, false)
        /// keeps CurrentGuildIndex at 3, while (true, 3, true) leaves both at 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReqRandomBoss(bool isguildBoss = false, int currentindex = 0, bool isreset = true)
        {
            if (isguildBoss)
            {
                this.CurrentGuildIndex = currentindex;
            }
            else
            {
                this.CurrentRareIndex = currentindex;
            }
            this.IsResetRare = isreset;
            if (this.IsResetRare)
            {
                this.CurrentRareIndex = 0;
                this.CurrentGuildIndex = 0;
            }
            RpcC2M_RandomBossRequest rpcC2M_RandomBossRequest = new RpcC2M_RandomBossRequest();
            rpcC2M_RandomBossRequest.oArg.request = RandomBossReqType.RandomBoss_FetchInfo;
            rpcC2M_RandomBossRequest.oArg.isguildboss = isguildBoss;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_RandomBossRequest);
        }

        /// <summary>
        /// Drops any call made less than one second after the last one that was sent. fCdTime
        /// changes only when a request actually goes out. Example: after a send at 10.0 s, a call
        /// at 10.6 s is ignored and a call at 11.2 s is sent. fCdTime starts at 0, so calls in the
        /// first second after startup are also dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReqEnterBossScene(uint sceneid)
        {
            if (Time.realtimeSinceStartup - this.fCdTime < 1f)
            {
                return;
            }
            PtcC2G_EnterSceneReq ptcC2G_EnterSceneReq = new PtcC2G_EnterSceneReq();
            ptcC2G_EnterSceneReq.Data.sceneID = sceneid;
            XSingleton<XClientNetwork>.singleton.Send(ptcC2G_EnterSceneReq);
            this.fCdTime = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// In the hall or guild hall the items are copied into the document's own list and sorted,
        /// so the caller's list is not kept. In a world boss scene it only acts when the rank
        /// handler is visible. It then looks for the entry whose sceneid equals the current scene,
        /// and returns silently if none matches. Replies that arrive in any other scene are
        /// ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReceiveBaseRareBossData(List<RandomBossInfo> bossinfos)
        {
            if (XSingleton<XScene>.singleton.SceneType == SceneType.SCENE_HALL || XSingleton<XScene>.singleton.SceneType == SceneType.SCENE_GUILD_HALL)
            {
                this.m_RareBossInfoList.Clear();
                for (int i = 0; i < bossinfos.Count; i++)
                {
                    this.m_RareBossInfoList.Add(bossinfos[i]);
                }
                // The sort puts enterable bosses first; the order is spelled out in
                // CompareRandomInfo.
                this.m_RareBossInfoList.Sort(new Comparison<RandomBossInfo>(this.CompareRandomInfo));
                if (this.RandRareBossHandler != null && this.RandRareBossHandler.IsVisible())
                {
                    this.RandRareBossHandler.RefreshHandler(this.CurrentRareIndex);
                }
            }
            else if (XSingleton<XScene>.singleton.SceneType == SceneType.SCENE_WORLDBOSS && this.RankHandler != null && this.RankHandler.IsVisible())
            {
                uint sceneID = XSingleton<XScene>.singleton.SceneID;
                RandomBossInfo randomBossInfo = null;
                for (int j = 0; j < bossinfos.Count; j++)
                {
                    if (bossinfos[j].sceneid == sceneID)
                    {
                        randomBossInfo = bossinfos[j];
                        break;
                    }
                }
                if (randomBossInfo == null)
                {
                    return;
                }
                this.RankHandler.RefreshBattleNumInfo(randomBossInfo);
            }
        }

        /// <summary>
        /// Collects the distinct ShowReward ids across every row of the random boss reward table,
        /// in the order they are first seen. Example: rows [3,5] and [5,7] give [3,5,7]. If the
        /// table is not loaded or has no rows, the list comes back empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<int> GetRareShowReward()
        {
            List<int> list = new List<int>();
            for (int i = 0; i < XRandomBossDocument.m_RandomBossReward.Table.Length; i++)
            {
                for (int j = 0; j < XRandomBossDocument.m_RandomBossReward.Table[i].ShowReward.Length; j++)
                {
                    int num = (int)XRandomBossDocument.m_RandomBossReward.Table[i].ShowReward[j];
                    if (!list.Contains(num))
                    {
                        list.Add(num);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Stores the dead flag from the notice and asks the main interface to redraw the guild
        /// boss button, which may read IsDeadGuildBoss.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshNotice(RandomGuildBossData data)
        {
            this.IsDeadGuildBoss = data.isdead;
            DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.RefreshH5ButtonState(XSysDefine.XSys_RandBoss_GuildBoss, true);
        }

        /// <summary>
        /// Has the same scene split as ReceiveBaseRareBossData, with two differences. The incoming
        /// list itself becomes the stored list instead of being copied, and it is not sorted. In a
        /// world boss scene the matched entry also passes its guild_entercnt to the rank handler
        /// before the battle numbers refresh.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReceiveBaseGuildBossData(List<RandomBossInfo> bossinfos)
        {
            if (XSingleton<XScene>.singleton.SceneType == SceneType.SCENE_HALL || XSingleton<XScene>.singleton.SceneType == SceneType.SCENE_GUILD_HALL)
            {
                // The old list is emptied before the reference is replaced, so any outside code
                // still holding it sees it empty.
                this.m_GuildBossInfoList.Clear();
                this.m_GuildBossInfoList = bossinfos;
                if (this.RandGuildBossHandler != null && this.RandGuildBossHandler.IsVisible())
                {
                    this.RandGuildBossHandler.RefreshHandler(this.CurrentGuildIndex);
                }
            }
            else if (XSingleton<XScene>.singleton.SceneType == SceneType.SCENE_WORLDBOSS && this.RankHandler != null && this.RankHandler.IsVisible())
            {
                uint sceneID = XSingleton<XScene>.singleton.SceneID;
                RandomBossInfo randomBossInfo = null;
                for (int i = 0; i < bossinfos.Count; i++)
                {
                    if (bossinfos[i].sceneid == sceneID)
                    {
                        randomBossInfo = bossinfos[i];
                        break;
                    }
                }
                if (randomBossInfo == null)
                {
                    return;
                }
                this.RankHandler.SetGuildMemberCountNew(randomBossInfo.guild_entercnt);
                this.RankHandler.RefreshBattleNumInfo(randomBossInfo);
            }
        }

        /// <summary>
        /// Each of the two predicates below covers exactly two RankeType values. OnGetRankInfo and
        /// GetRankList use them to route ranking data to the guild list or to the role list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsRandomGuildBossGuildRankType(RankeType type)
        {
            return type == RankeType.RandomGuildBossGuildRank1 || type == RankeType.RandomGuildBossGuildRank2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsRandomGuildBossRoleRankType(RankeType type)
        {
            return type == RankeType.RandomGuildBossRoleRank1 || type == RankeType.RandomGuildBossRoleRank2;
        }

        /// <summary>
        /// A nonzero error code stops everything, including the panel refresh. Otherwise a guild
        /// rank type fills m_GuildBossRankList and a role rank type fills m_GuildBossSoleRankList.
        /// Both the full list and the player's own entry are processed through XRankDocument. Any
        /// other rank type changes no list, but the visible panel is still refreshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnGetRankInfo(ClientQueryRankListArg oArg, ClientQueryRankListRes oRes)
        {
            if (oRes.ErrorCode != 0)
            {
                return;
            }
            if (this.IsRandomGuildBossGuildRankType((RankeType)oRes.RankType))
            {
                XRankDocument.ProcessRankListData(oRes.RankList, this.m_GuildBossRankList);
                XRankDocument.ProcessSelfRankData(oRes, this.m_GuildBossRankList);
            }
            else if (this.IsRandomGuildBossRoleRankType((RankeType)oRes.RankType))
            {
                XRankDocument.ProcessRankListData(oRes.RankList, this.m_GuildBossSoleRankList);
                XRankDocument.ProcessSelfRankData(oRes, this.m_GuildBossSoleRankList);
            }
            if (this.RankHandler != null && this.RankHandler.PanelObject != null && this.RankHandler.IsVisible())
            {
                this.RankHandler.RefreshPage();
            }
        }

        /// <summary>
        /// The enum is converted to its integer value for the RankType field. TimeStamp is always
        /// sent as 1, and sendPunishData is 1 only when inFight is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReqRankData(RankeType type, bool inFight)
        {
            RpcC2M_ClientQueryRankListNtf rpcC2M_ClientQueryRankListNtf = new RpcC2M_ClientQueryRankListNtf();
            rpcC2M_ClientQueryRankListNtf.oArg.RankType = (uint)XFastEnumIntEqualityComparer<RankeType>.ToInt(type);
            rpcC2M_ClientQueryRankListNtf.oArg.TimeStamp = 1U;
            rpcC2M_ClientQueryRankListNtf.oArg.sendPunishData = (inFight ? 1U : 0U);
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_ClientQueryRankListNtf);
        }

        /// <summary>
        /// Returns the same list objects that OnGetRankInfo fills, so callers see later updates.
        /// Any rank type outside the four guild-boss types gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XBaseRankList GetRankList(RankeType type)
        {
            if (this.IsRandomGuildBossGuildRankType(type))
            {
                return this.m_GuildBossRankList;
            }
            if (this.IsRandomGuildBossRoleRankType(type))
            {
                return this.m_GuildBossSoleRankList;
            }
            return null;
        }

        /// <summary>
        /// ApplyGuildJoin and ReqGuildBossLeftTime send the same RPC for the current scene and
        /// differ only in the request code, 1 here and 2 below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyGuildJoin()
        {
            RpcC2M_RandomGuildBossReq rpcC2M_RandomGuildBossReq = new RpcC2M_RandomGuildBossReq();
            rpcC2M_RandomGuildBossReq.oArg.sceneID = XSingleton<XScene>.singleton.SceneID;
            rpcC2M_RandomGuildBossReq.oArg.request = 1U;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_RandomGuildBossReq);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReqGuildBossLeftTime()
        {
            RpcC2M_RandomGuildBossReq rpcC2M_RandomGuildBossReq = new RpcC2M_RandomGuildBossReq();
            rpcC2M_RandomGuildBossReq.oArg.sceneID = XSingleton<XScene>.singleton.SceneID;
            rpcC2M_RandomGuildBossReq.oArg.request = 2U;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_RandomGuildBossReq);
        }

        /// <summary>
        /// A left time of 0 is ignored, and so is any value while the battle dialog is not loaded.
        /// No other state keeps the time, so a value dropped here is not applied later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetGuildBossLeftTime(uint lefttime)
        {
            if (DlgBase<BattleMain, BattleMainBehaviour>.singleton.IsLoaded() && lefttime > 0U)
            {
                DlgBase<BattleMain, BattleMainBehaviour>.singleton.SetLeftTime(lefttime, -1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<int> GetGuildShowReward()
        {
            List<int> list = new List<int>();
            for (int i = 0; i < XRandomBossDocument.m_RandGuildBossRankReward.Table.Length; i++)
            {
                for (int j = 0; j < XRandomBossDocument.m_RandGuildBossRankReward.Table[i].ShowReward.Length; j++)
                {
                    int num = (int)XRandomBossDocument.m_RandGuildBossRankReward.Table[i].ShowReward[j];
                    if (!list.Contains(num))
                    {
                        list.Add(num);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns nothing; it asks the auction house document for the guild auction reward of the
        /// guild boss activity type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetGuildRewardByRank()
        {
            AuctionHouseDocument specificDocument = XDocuments.GetSpecificDocument<AuctionHouseDocument>(AuctionHouseDocument.uuID);
            specificDocument.GetGuildAuctReward(AuctionActType.GuildBoss);
        }

        /// <summary>
        /// Sends the current scene id, cast to int, as expid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReqInviteList()
        {
            RpcC2M_TeamInviteListReqNew rpcC2M_TeamInviteListReqNew = new RpcC2M_TeamInviteListReqNew();
            rpcC2M_TeamInviteListReqNew.oArg.expid = (int)XSingleton<XScene>.singleton.SceneID;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_TeamInviteListReqNew);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReqSelfTeamInfo()
        {
            RpcC2M_RandomBossRequest rpcC2M_RandomBossRequest = new RpcC2M_RandomBossRequest();
            rpcC2M_RandomBossRequest.oArg.request = RandomBossReqType.RandomBoss_TeamFetchSelfTeam;
            rpcC2M_RandomBossRequest.oArg.sceneid = XSingleton<XScene>.singleton.SceneID;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_RandomBossRequest);
        }

        /// <summary>
        /// Only a visible team handler receives the info, and the document keeps no copy of it. A
        /// null reply is dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelfTeamInfoReq(RandombossTeamInfo info)
        {
            if (info == null)
            {
                return;
            }
            if (this.RandBossTeamHandler != null && this.RandBossTeamHandler.IsVisible())
            {
                this.RandBossTeamHandler.RefreshSelfTeam(info);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReqTeamListInBattle()
        {
            RpcC2M_RandomBossRequest rpcC2M_RandomBossRequest = new RpcC2M_RandomBossRequest();
            rpcC2M_RandomBossRequest.oArg.request = RandomBossReqType.RandomBoss_TeamFetchTeamList;
            rpcC2M_RandomBossRequest.oArg.sceneid = XSingleton<XScene>.singleton.SceneID;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_RandomBossRequest);
        }

        /// <summary>
        /// Replaces the stored in-battle team list with the incoming one. The invite view is
        /// refreshed only when it exists and is visible; a null reply leaves the old list
        /// untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TeamListInBattleReq(List<RandombossTeamInfo> info)
        {
            if (info == null)
            {
                return;
            }
            this.TeamInBattleInfo.Clear();
            this.TeamInBattleInfo = info;
            if (this.InviteView != null && this.InviteView.IsVisible())
            {
                this.InviteView.LocalServerRefresh();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReqSelfTeamChangeLead(ulong roleid)
        {
            RpcC2M_RandomBossRequest rpcC2M_RandomBossRequest = new RpcC2M_RandomBossRequest();
            rpcC2M_RandomBossRequest.oArg.request = RandomBossReqType.RandomBoss_TeamChangeLeader;
            rpcC2M_RandomBossRequest.oArg.sceneid = XSingleton<XScene>.singleton.SceneID;
            rpcC2M_RandomBossRequest.oArg.newleaderid = roleid;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_RandomBossRequest);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReqSelfTeamKick(ulong roleid)
        {
            RpcC2M_RandomBossRequest rpcC2M_RandomBossRequest = new RpcC2M_RandomBossRequest();
            rpcC2M_RandomBossRequest.oArg.request = RandomBossReqType.RandomBoss_TeamKickTeam;
            rpcC2M_RandomBossRequest.oArg.sceneid = XSingleton<XScene>.singleton.SceneID;
            rpcC2M_RandomBossRequest.oArg.kick_roleid = roleid;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_RandomBossRequest);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReqSelfTeamLeave(ulong teamid)
        {
            RpcC2M_RandomBossRequest rpcC2M_RandomBossRequest = new RpcC2M_RandomBossRequest();
            rpcC2M_RandomBossRequest.oArg.request = RandomBossReqType.RandomBoss_TeamLeaveTeamReq;
            rpcC2M_RandomBossRequest.oArg.sceneid = XSingleton<XScene>.singleton.SceneID;
            rpcC2M_RandomBossRequest.oArg.apply_teamid = teamid;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_RandomBossRequest);
        }

        /// <summary>
        /// Uses the scene id from the invite rather than the current scene. The invited role is the
        /// local player and the inviting role comes from data.inviteid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReqTeamAgree(RandombossInviteInfo data)
        {
            RpcC2M_RandomBossRequest rpcC2M_RandomBossRequest = new RpcC2M_RandomBossRequest();
            rpcC2M_RandomBossRequest.oArg.request = RandomBossReqType.RandomBoss_TeamArgeeInvite;
            rpcC2M_RandomBossRequest.oArg.sceneid = data.sceneid;
            rpcC2M_RandomBossRequest.oArg.invited_roleid = XSingleton<XAttributeMgr>.singleton.XPlayerData.RoleID;
            rpcC2M_RandomBossRequest.oArg.invite_roleid = data.inviteid;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_RandomBossRequest);
        }

        /// <summary>
        /// Only reports changes for the current scene, and skips those where the acting role is the
        /// local player. Operation types 1, 2 and 3 show the join, leave and kick tips with the
        /// member's name filled into the localized format string; any other type shows nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReceiveSelfTeamState(RandomBossTeamChangeData data)
        {
            if (XSingleton<XScene>.singleton.SceneID != data.sceneid)
            {
                return;
            }
            if (data.roleid == XSingleton<XAttributeMgr>.singleton.XPlayerData.RoleID)
            {
                return;
            }
            switch (data.opertype)
            {
                case 1:
                XSingleton<UiUtility>.singleton.ShowSystemTip(string.Format(XStringDefineProxy.GetString("RANDBOSSJOIN"), data.name), "fece00");
                    return;
                case 2:
                XSingleton<UiUtility>.singleton.ShowSystemTip(string.Format(XStringDefineProxy.GetString("RANDBOSSLEAVE"), data.name), "fece00");
                    return;
                case 3:
                XSingleton<UiUtility>.singleton.ShowSystemTip(string.Format(XStringDefineProxy.GetString("RANDBOSSKICK"), data.name), "fece00");
                    return;
                default:
                    return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyInTeam(RandombossTeamInfo info)
        {
            RpcC2M_RandomBossRequest rpcC2M_RandomBossRequest = new RpcC2M_RandomBossRequest();
            rpcC2M_RandomBossRequest.oArg.request = RandomBossReqType.RandomBoss_TeamApply;
            rpcC2M_RandomBossRequest.oArg.apply_teamid = info.teamid;
            rpcC2M_RandomBossRequest.oArg.sceneid = XSingleton<XScene>.singleton.SceneID;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_RandomBossRequest);
        }

        /// <summary>
        /// Shortcut for the invite-list fetch; the reply is expected to reach OnInvitedListReq.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReqInvitedList()
        {
            this.ReqTeamOp(RandomBossReqType.RandomBoss_TeamInviteListInfo, 0UL);
        }

        /// <summary>
        /// A null list is ignored and the previous invites stay. Otherwise the stored list is
        /// replaced and its count goes through the InvitedCount setter, which also refreshes the
        /// invite button on the main interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnInvitedListReq(List<RandombossInviteInfo> list)
        {
            if (list == null)
            {
                return;
            }
            this.m_InvitedList.Clear();
            this.m_InvitedList = list;
            this.InvitedCount = this.m_InvitedList.Count;
            if (this.InvitedView != null && this.InvitedView.IsVisible())
            {
                this.InvitedView.RefreshPage();
            }
        }

        public List<RandomBossInfo> RareBossInfoList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_RareBossInfoList;
            }
        }

        public List<RandomBossInfo> GuildBossInfoList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_GuildBossInfoList;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _ClearInvitedList()
        {
            this.m_InvitedList.Clear();
        }

        /// <summary>
        /// Increments through the setter, so every incoming invite also refreshes the invite
        /// button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnInviteComing()
        {
            this.InvitedCount++;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReqIgnoreAll()
        {
            RpcC2M_RandomBossRequest rpcC2M_RandomBossRequest = new RpcC2M_RandomBossRequest();
            rpcC2M_RandomBossRequest.oArg.request = RandomBossReqType.RandomBoss_TeamIgnoreAll;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_RandomBossRequest);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReqDeny()
        {
            RpcC2M_RandomBossRequest rpcC2M_RandomBossRequest = new RpcC2M_RandomBossRequest();
            rpcC2M_RandomBossRequest.oArg.request = RandomBossReqType.RandomBoss_TeamCannotbeInvited;
            XSingleton<XClientNetwork>.singleton.Send(rpcC2M_RandomBossRequest);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CompareRareInfo(RandomBossInfo a, RandomBossInfo b)
        {
            return -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReqBattleInfo()
        {
        }

        /// <summary>
        /// Uses the handler's active flag, not IsVisible as the other handlers here do, to decide
        /// whether to pass on the time left.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnGetBattleInfo(getguildbosstimeleftRes oRes)
        {
            if (this.BattleHandler != null && this.BattleHandler.active)
            {
                this.BattleHandler.SetLeftTime(oRes.timeleft);
            }
        }

        public BattleWorldBossHandler BattleHandler
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_BattleHandler;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_BattleHandler = value;
            }
        }

        public List<RandombossInviteInfo> InvitedList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_InvitedList;
            }
        }

        /// <summary>
        /// The setter raises negative values to 0 and then always refreshes the invite button on
        /// the main interface. Example: setting -2 stores 0.
        /// </summary>
        public int InvitedCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_InvitedCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_InvitedCount = value;
                if (this.m_InvitedCount < 0)
                {
                    this.m_InvitedCount = 0;
                }
                DlgBase<XMainInterface, XMainInterfaceBehaviour>.singleton.RefreshH5ButtonState(XSysDefine.XSys_RandomBossInvited, true);
            }
        }

        /// <summary>
        /// Used by the rare boss sort. Enterable bosses come before the others, and enterable ones
        /// are ordered by ascending scene id. Bosses that cannot be entered are ordered by
        /// ascending nextrefreshtime, with scene id breaking ties. Example: two enterable bosses
        /// with scene ids 5 and 3 give 2, which places scene 3 first. Two closed bosses refreshing
        /// at 100 and 200 give a negative result, so the one at 100 comes first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CompareRandomInfo(RandomBossInfo a, RandomBossInfo b)
        {
            if (a.canenter && !b.canenter)
            {
                return -1;
            }
            if (!a.canenter && b.canenter)
            {
                return 1;
            }
            if (a.canenter)
            {
                return (int)(a.sceneid - b.sceneid);
            }
            if (a.nextrefreshtime != b.nextrefreshtime)
            {
                return (int)(a.nextrefreshtime - b.nextrefreshtime);
            }
            return (int)(a.sceneid - b.sceneid);
        }

        /// <summary>
        /// The UI handler fields below are assigned from outside this class. Every use checks for
        /// null and visibility first, so an unset handler just means no refresh.
        /// </summary>
        public RandomRareBossHandler RandRareBossHandler;

        public RandomGuildBossHandler RandGuildBossHandler;

        public RandomBossTeamInviteView InviteView;

        public RandomBossTeamHandler RandBossTeamHandler;

        public XWorldBossDamageRankHandler RankHandler;

        private XWorldBossDocument _world_doc;

        /// <summary>
        /// Hash of the class name, returned by ID; other code passes it to
        /// XDocuments.GetSpecificDocument to find this document.
        /// </summary>
        public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XRandomBossDocument");

        /// <summary>
        /// Filled only by ReceiveBaseRareBossData, which copies and sorts the server list into it.
        /// </summary>
        private List<RandomBossInfo> m_RareBossInfoList = new List<RandomBossInfo>();

        private List<RandomBossInfo> m_GuildBossInfoList = new List<RandomBossInfo>();

        /// <summary>
        /// The guild and role ranking lists are created once, then refilled in place by
        /// OnGetRankInfo and handed out by GetRankList.
        /// </summary>
        private XWorldBossGuildRankList m_GuildBossRankList = new XWorldBossGuildRankList();

        private XWorldBossGuildRoleRankList m_GuildBossSoleRankList = new XWorldBossGuildRoleRankList();

        public bool IsLeader = true;

        private List<RandombossInviteInfo> m_InvitedList = new List<RandombossInviteInfo>();

        public bool IsDeadGuildBoss = true;

        public List<RandombossTeamInfo> TeamInBattleInfo = new List<RandombossTeamInfo>();

        public RandomBossTeamInvitedListView InvitedView;

        public int TeamCount;

        public List<int> RandomRareBossSceneList = new List<int>();

        /// <summary>
        /// Shared by every instance; Execute queues the four static tables below on it.
        /// </summary>
        public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

        private static BossTable m_BossTableData = new BossTable();

        private static RandomGuildBossRankReward m_RandGuildBossRankReward = new RandomGuildBossRankReward();

        private static RandomBossRewardTable m_RandomBossReward = new RandomBossRewardTable();

        private static GuildAuctReward m_GuildAuctReward = new GuildAuctReward();

        private BattleWorldBossHandler m_BattleHandler;

        /// <summary>
        /// A public field: writing it directly skips the negative clamp and the button refresh done
        /// by the InvitedCount setter.
        /// </summary>
        public int m_InvitedCount;

        /// <summary>
        /// Set by ReqRandomBoss, and passed to the rare boss handler when the reply arrives.
        /// </summary>
        private int CurrentRareIndex;

        private int CurrentGuildIndex;

        private bool IsResetRare;

        /// <summary>
        /// Time of the last enter-scene request that was sent, read from Time.realtimeSinceStartup;
        /// it drives the one-second limit in ReqEnterBossScene.
        /// </summary>
        private float fCdTime;
    }
}
