/*
 * Shows the player's own random-boss team as a column of member rows, with invite and join buttons
 * placed under the last row. Init reads guild boss settings from XGlobalConfig, binds the UI parts
 * and registers this handler on XRandomBossDocument, and OnUnload clears that link. While in a
 * rare boss scene, OnShow and OnUpdate ask the document for team info, OnUpdate at most every half
 * second. RefreshSelfTeam rebuilds the rows from a RandombossTeamInfo and writes the leader flag
 * and member count back onto the document. Row buttons send leave, kick and leader-change requests
 * through the document, and the add buttons open the invite dialog in invite or join mode.
 */
using System.Collections.Generic;
using UILib;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient
{
    internal class RandomBossTeamHandler : DlgHandlerBase
    {
        /// <summary>
        /// Per-scene guild boss settings, replaced from XGlobalConfig in Init.
        /// </summary>
        private List<int> RandGuildBossScenes = new List<int>();
        private List<int> RandGuildBossMaxEnterCnt = new List<int>();
        private List<int> RandGuildBossGuildLimit = new List<int>();
        /// <summary>
        /// Default of 30, overwritten by the config value in Init.
        /// </summary>
        private int RandBossMaxEnterCount = 30;
        /// <summary>
        /// Pool of member rows, set up in Init from the TeammateTpl template.
        /// </summary>
        private XUIPool m_TeamUIPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        private Transform _TeamPanel;
        private XRandomBossDocument _doc = null;
        private XWorldBossDocument _world_doc = null;
        private GameObject m_Time = null;
        /// <summary>
        /// Index into RandGuildBossScenes of the current scene. If no entry matches, it keeps its
        /// previous value.
        /// </summary>
        private int m_CurIndex = 0;
        private IXUISprite m_TeamInvite = null;
        private IXUISprite m_TeamJoin = null;
        private bool m_IsGuildBoss;
        /// <summary>
        /// Realtime of the last poll in OnUpdate. It starts at 0, so the first update after startup
        /// polls at once.
        /// </summary>
        private float _refreshTime = 0;

        protected override void Init()
        {
            base.Init();
            this.RandGuildBossScenes = XSingleton<XGlobalConfig>.singleton.GetIntList("RandGuildBossScenes");
            this.RandGuildBossMaxEnterCnt = XSingleton<XGlobalConfig>.singleton.GetIntList("RandGuildBossMaxEnterCnt");
            this.RandGuildBossGuildLimit = XSingleton<XGlobalConfig>.singleton.GetIntList("RandGuildBossGuildLimit");
            this.RandBossMaxEnterCount = XSingleton<XGlobalConfig>.singleton.GetInt("RandBossMaxEnterCount");
            this._doc = XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID);
            // Stored on the document and cleared again in OnUnload.
            this._doc.RandBossTeamHandler = this;
            this._world_doc = XDocuments.GetSpecificDocument<XWorldBossDocument>(XWorldBossDocument.uuID);
            this.m_TeamInvite = base.PanelObject.transform.Find("TeamPanel/Add").GetComponent<IXUISprite>();
            this.m_TeamJoin = base.PanelObject.transform.Find("TeamPanel/Add (1)").GetComponent<IXUISprite>();
            this.m_Time = base.PanelObject.transform.Find("Time").gameObject;
            this.m_Time.SetActive(false);
            this._TeamPanel = base.PanelObject.transform;
            Transform transform = base.PanelObject.transform.Find("TeamPanel/TeammateTpl");
            // The template's parent is the container, and four rows are prepared up front.
            this.m_TeamUIPool.SetupPool(transform.parent.gameObject, transform.gameObject, 4U, false);
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
            this.m_TeamInvite.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnAddInviteClick));
            this.m_TeamJoin.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnAddJoinClick));
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Clears rows from an earlier display before new team info arrives.
            this.m_TeamUIPool.ReturnAll(false);
            this.m_IsGuildBoss = this._world_doc.IsGuildBossScene();
            if (this.m_IsGuildBoss)
            {
                // Linear search for the current scene ID. The first match wins.
                for (int i = 0; i < this.RandGuildBossScenes.Count; i++)
                {
                    if (XSingleton<XScene>.singleton.SceneID == this.RandGuildBossScenes[i])
                    {
                        this.m_CurIndex = i;
                        break;
                    }
                }
            }
            if (this._world_doc.IsRareBossScene())
            {
                this._doc.ReqSelfTeamInfo();
            }
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
            // Throttles polling to half a second. With a last poll at 10.0, calls at 10.3 are
            // skipped and a call at 10.6 sends a request.
            if (Time.realtimeSinceStartup - _refreshTime > 0.5f)
            {
                if (_doc != null && _world_doc.IsRareBossScene())
                {
                    _doc.ReqSelfTeamInfo();
                }
                // The timestamp advances even outside a rare boss scene, so the check only runs
                // every half second either way.
                _refreshTime = Time.realtimeSinceStartup;
            }
        }

        public override void StackRefresh()
        {
            base.StackRefresh();
        }

        public override void OnUnload()
        {
            base.OnUnload();
            this._doc.RandBossTeamHandler = null;
        }

        public void RefreshBattleView(TALNEVEX.RandomBossInfo info)
        {
            if (info == null || !IsVisible())
            {
                return;
            }
            this._world_doc.IsGuildBossScene();
        }

        /// <summary>
        /// Rebuilds every member row from scratch and then places the invite and join buttons by
        /// team size and leadership.
        /// </summary>
        public void RefreshSelfTeam(TALNEVEX.RandombossTeamInfo info)
        {
            this.m_TeamUIPool.ReturnAll(false);
            // Rows are offset downward from the template's own position, one template height per
            // member.
            Vector3 localPosition = this.m_TeamUIPool._tpl.transform.localPosition;
            float tplHeight = this.m_TeamUIPool.TplHeight;
            ulong selfRoleId = XSingleton<XAttributeMgr>.singleton.XPlayerData.RoleID;
            // Leadership is found by comparing the local player's role ID with the team's leader
            // ID, and the result is kept on the document.
            this._doc.IsLeader = (selfRoleId == info.leaderid);
            this._doc.TeamCount = info.members.Count;
            int i = 0;
            for (i = 0; i < info.members.Count; i++)
            {
                TALNEVEX.RandomBossTeamMemberInfo member = info.members[i];
                GameObject memberObj = this.m_TeamUIPool.FetchGameObject(false);
                // Row i sits tplHeight × i below the template. With tplHeight 80, the third row (i
                // = 2) is at −160.
                memberObj.transform.localPosition = localPosition + new Vector3(0f, -tplHeight * i, 0f);
                IXUILabel nameLabel = memberObj.transform.Find("PlayerName").GetComponent("XUILabel") as IXUILabel;
                IXUILabel levelLabel = memberObj.transform.Find("Level").GetComponent("XUILabel") as IXUILabel;
                IXUISprite captainBtn = memberObj.transform.Find("BtnCaptain").GetComponent("XUISprite") as IXUISprite;
                IXUISprite kickBtn = memberObj.transform.Find("BtnKick").GetComponent("XUISprite") as IXUISprite;
                IXUISprite leaveBtn = memberObj.transform.Find("BtnLeave").GetComponent("XUISprite") as IXUISprite;
                IXUISprite leaderSprite = memberObj.transform.Find("TeamLeader").GetComponent("XUISprite") as IXUISprite;
                IXUISprite avatarSprite = memberObj.transform.Find("AvatarBG/Avatar").GetComponent("XUISprite") as IXUISprite;
                IXUISprite deadSprite = memberObj.transform.Find("Dead").GetComponent("XUISprite") as IXUISprite;
                nameLabel.SetText(member.name);
                levelLabel.SetText("Lv" + member.level);
                leaderSprite.SetVisible(member.roleid == info.leaderid);
                avatarSprite.SetSprite(XSingleton<XProfessionSkillMgr>.singleton.GetProfHeadIcon2((int)member.pro));
                // Any nonzero status shows the status icon: 1 uses the dead icon, 2 the leave
                // icon, and any other value hides it again.
                deadSprite.SetVisible(member.status != 0U);
                avatarSprite.SetGrey(member.status == 0U);
                if (member.status == 1U)
                {
                    deadSprite.SetSprite("deadicon");
                }
                else if (member.status == 2U)
                {
                    deadSprite.SetSprite("Leaveicon");
                }
                else
                {
                    deadSprite.SetVisible(false);
                }
                // Leave appears only on the player's own row, and only when the team has more than
                // one member.
                leaveBtn.SetVisible(member.roleid == selfRoleId && info.members.Count != 1);
                kickBtn.SetVisible(this._doc.IsLeader && member.roleid != selfRoleId);
                captainBtn.SetVisible(this._doc.IsLeader && member.roleid != selfRoleId);
                // Leave carries the team ID, while kick and captain carry the target member's role
                // ID.
                leaveBtn.ID = info.teamid;
                // Handlers are set again on each refresh because pooled rows are reused across
                // refreshes.
                leaveBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnLeaveClick));
                kickBtn.ID = member.roleid;
                kickBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnKickClick));
                captainBtn.ID = member.roleid;
                captainBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnCaptainClick));
            }
            // After the loop, i equals the member count, so the buttons sit 8 units below where
            // the next row would go.
            if (this._doc.IsLeader && this._doc.TeamCount > 1)
            {
                this.m_TeamInvite.SetVisible(true);
                this.m_TeamJoin.SetVisible(false);
                this.m_TeamInvite.transform.localPosition = localPosition + new Vector3(0f, -tplHeight * i - 8f, 0f);
                return;
            }
            if (!this._doc.IsLeader && this._doc.TeamCount > 1)
            {
                this.m_TeamInvite.SetVisible(false);
                this.m_TeamJoin.SetVisible(true);
                this.m_TeamJoin.transform.localPosition = localPosition + new Vector3(0f, -tplHeight * i - 8f, 0f);
                return;
            }
            // Reached when the team has at most one member. Both buttons are shown, with Join
            // below Invite.
            this.m_TeamInvite.SetVisible(true);
            this.m_TeamJoin.SetVisible(true);
            this.m_TeamInvite.transform.localPosition = localPosition + new Vector3(0f, -tplHeight * i - 8f, 0f);
            // With tplHeight 80, one member and an Invite sprite 40 high, Invite sits at −88 and
            // Join at −125.
            this.m_TeamJoin.transform.localPosition = localPosition + new Vector3(0f, -tplHeight * i - this.m_TeamInvite.spriteHeight - 5f, 0f);
        }

        private void OnLeaveClick(IXUISprite sp)
        {
            ulong iD = sp.ID;
            this._doc.ReqSelfTeamLeave(iD);
        }

        private void OnKickClick(IXUISprite sp)
        {
            ulong iD = sp.ID;
            this._doc.ReqSelfTeamKick(iD);
        }

        private void OnCaptainClick(IXUISprite sp)
        {
            ulong iD = sp.ID;
            this._doc.ReqSelfTeamChangeLead(iD);
        }

        private void OnAddInviteClick(IXUISprite sp)
        {
            // Opens the shared invite dialog in invite mode. OnAddJoinClick opens the same dialog
            // in join mode.
            DlgBase<RandomBossTeamInviteView, RandomBossTeamInviteBehaviour>.singleton.ShowTypeView(TeamInviteClickType.Invite);
        }

        private void OnAddJoinClick(IXUISprite sp)
        {
            DlgBase<RandomBossTeamInviteView, RandomBossTeamInviteBehaviour>.singleton.ShowTypeView(TeamInviteClickType.Join);
        }
    }
}
