/*
 * Drives a pop-up for random-boss team play that either lists players to invite or lists teams in
 * battle to join. A caller picks the mode with ShowTypeView; on show, ShowToggle shows the
 * matching toggles and checks one, and each checked toggle's ID becomes SelectedTab. Tab 3 means
 * the join list from the random-boss document; any other non-negative tab indexes an invite list
 * in the team-invite document. _TryRefresh asks the server for fresh data and redraws from the
 * data already held, while LocalServerRefresh only redraws. Both documents hold a reference back
 * to this view from Init until OnUnload.
 */
using System;
using UILib;
using UnityEngine;
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI.UICommon;
namespace XMainClient
{
    /// <summary>
    /// 队伍界面菜单栏 select tab
    /// </summary>
    class RandomBossTeamInviteView : DlgBase<RandomBossTeamInviteView, RandomBossTeamInviteBehaviour>
    {
        /// <summary>
        /// Starts at -1 so that refreshes do nothing until a toggle has been checked; tab 3 is the
        /// join list and other values index _InviteDoc.InviteLists.
        /// </summary>
        public int SelectedTab = -1;//当前选中的子菜单栏

        public override string fileName
        {
            get { return "GameSystem/RandBoss/RandomBossTeamInvite"; }
        }

        public override bool autoload { get { return true; } }

        XRandomBossDocument _RandDoc;//随机本docu
        XTeamInviteDocument _InviteDoc;//组队docu
        XGuildDocument _GuildDoc;//公会docu

        /// <summary>
        /// Registers this view on both documents and saves the boss toggle's layout position so the
        /// invite mode can move it back after the join mode has moved it.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            _GuildDoc = XDocuments.GetSpecificDocument<XGuildDocument>(XGuildDocument.uuID);
            _RandDoc = XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID);
            _RandDoc.InviteView = this;
            _InviteDoc = XDocuments.GetSpecificDocument<XTeamInviteDocument>(XTeamInviteDocument.uuID);
            _InviteDoc.RandBossInviteView = this;
            bossvect= uiBehaviour.m_ToggleBoss.gameObject.transform.localPosition;
        }
        public override void RegisterEvent()
        {
            base.RegisterEvent();
            uiBehaviour.m_ToggleFriend.RegisterOnCheckEventHandler(_OnToggleChanged);
            uiBehaviour.m_ToggleGuild.RegisterOnCheckEventHandler(_OnToggleChanged);
            uiBehaviour.m_ToggleRecommand.RegisterOnCheckEventHandler(_OnToggleChanged);
            uiBehaviour.m_ToggleBoss.RegisterOnCheckEventHandler(_OnToggleChanged);

            uiBehaviour.m_RalationWrapContent.RegisterItemInitEventHandler(_WrapContentRalationItemInit);
            uiBehaviour.m_RalationWrapContent.RegisterItemUpdateEventHandler(_WrapContentRalationItemUpdated);
            uiBehaviour.m_BossWrapContent.RegisterItemInitEventHandler(_WrapContentBossItemInit);
            uiBehaviour.m_BossWrapContent.RegisterItemUpdateEventHandler(_WrapContentBossItemUpdated);
            uiBehaviour.m_ClosedSpr.RegisterSpriteClickEventHandler(_OnCloseClicked);
            uiBehaviour.m_BtnClose.RegisterSpriteClickEventHandler(_OnCloseClicked);
        }

        /// <summary>
        /// ShowToggle already refreshes through _OnToggleChanged, so the _TryRefresh that follows
        /// sends the list request a second time.
        /// </summary>
        protected override void OnShow()
        {
            base.OnShow();
            ShowToggle();
            _TryRefresh();
        }

        #region 预界面 
        /// <summary>
        /// Read by ShowToggle, so it has to be set before the dialog is shown.
        /// </summary>
        TeamInviteClickType m_CurrType = TeamInviteClickType.Invite;
        //显示界面(邀请 / 加入)
        public void ShowTypeView(TeamInviteClickType type)
        {
            // A mode change is ignored while the dialog is already open, so callers must hide it
            // first to switch between invite and join.
            if (IsVisible()) return;
            m_CurrType = type;
            SetVisibleWithAnimation(true, null);
        }
        //显示相应的toggle
        public void ShowToggle()
        {
            switch (m_CurrType)
            {
                case TeamInviteClickType.Invite:
                    uiBehaviour.m_ToggleFriend.SetVisible(true);
                    uiBehaviour.m_ToggleGuild.SetVisible(true);
                    uiBehaviour.m_ToggleRecommand.SetVisible(true);
                    uiBehaviour.m_ToggleBoss.SetVisible(false);
                    uiBehaviour.m_ToggleRecommand.bChecked = true;
                    _OnToggleChanged(uiBehaviour.m_ToggleRecommand);
                    // Puts the boss toggle back where Init found it after a join-mode show moved
                    // it.
                    uiBehaviour.m_ToggleBoss.gameObject.transform.localPosition = bossvect;
                    break;
                case TeamInviteClickType.Join:
                    uiBehaviour.m_ToggleFriend.SetVisible(false);
                    uiBehaviour.m_ToggleGuild.SetVisible(false);
                    uiBehaviour.m_ToggleRecommand.SetVisible(false);
                    uiBehaviour.m_ToggleBoss.SetVisible(true);
                    uiBehaviour.m_ToggleBoss.bChecked = true;
                    _OnToggleChanged(uiBehaviour.m_ToggleBoss);
                    // The boss toggle is the only one visible here, so it takes the recommend
                    // toggle's place.
                    uiBehaviour.m_ToggleBoss.gameObject.transform.localPosition = uiBehaviour.m_ToggleRecommand.gameObject.transform.localPosition;
                    break;
                default:
                    break;
            }
        }
        #endregion

        public override void StackRefresh()
        {
            _TryRefresh();
        }

        protected override void OnHide()
        {
            base.OnHide();
        }

        /// <summary>
        /// Clears the back-references set in Init so the documents stop pointing at an unloaded
        /// view.
        /// </summary>
        protected override void OnUnload()
        {
            base.OnUnload();
            _InviteDoc.RandBossInviteView = null;
            _RandDoc.InviteView = null;
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
        }

        void _OnCloseClicked(IXUISprite iSp)
        {
            SetVisible(false, true);
        }

        /// <summary>
        /// Sends the request for the current tab and draws the data already held right away; the
        /// reply's data is shown on a later redraw such as LocalServerRefresh.
        /// </summary>
        void _TryRefresh()
        {
            if (SelectedTab < 0)
            {
                return;
            }
            if (SelectedTab != 3)//邀请
            {
                _RandDoc.ReqInviteList();
                RefreshInvite();
            }
            else//加入   
            {
                _RandDoc.ReqTeamListInBattle();
                RefreshTeam();
            }
        }

        /// <summary>
        /// Same branching as _TryRefresh, but sends no request and only redraws from the data
        /// already held.
        /// </summary>
        public void LocalServerRefresh()
        {
            if (SelectedTab < 0)
            {
                return;
            }
            if (SelectedTab != 3)//邀请
            {
                RefreshInvite();
            }
            else//加入   
            {
                RefreshTeam();
            }
        }

        #region 一级菜单栏 toggle
        /// <summary>
        /// Uncheck events are dropped, so only the toggle that becomes checked changes SelectedTab;
        /// its ID is used as the tab number.
        /// </summary>
        bool _OnToggleChanged(IXUICheckBox go)
        {
            if (!go.bChecked)
                return true;
            SelectedTab = (int)go.ID;
            _TryRefresh();
            return true;
        }
        #endregion

        #region 设置界面
        /// <summary>
        /// Shows either the invite panel or the join panel, never both.
        /// </summary>
        void SetInviteBtnVisible(bool isvisiable)
        {
            uiBehaviour.m_TeamRalation.SetActive(isvisiable);
            uiBehaviour.m_TeamBoss.SetActive(!isvisiable);
        }
        #endregion

        #region 邀请tab
        /// <summary>
        /// SelectedTab must be a valid index into InviteLists here; the list is sized to match,
        /// scrolled back to the top, and the empty hint shows when the count is 0.
        /// </summary>
        void RefreshInvite()
        {
            SetInviteBtnVisible(true);
            int count = _InviteDoc.InviteLists[SelectedTab].Count;

            uiBehaviour.m_RalationWrapContent.SetContentCount(count, false);
            uiBehaviour.m_RalationScrollView.ResetPosition();
            uiBehaviour.m_EmptyList.SetActive(count == 0);
        }

        /// <summary>
        /// Runs once per pooled row, so the click handler is attached only once and the row index
        /// is passed through the button ID on each update.
        /// </summary>
        void _WrapContentRalationItemInit(Transform t, int index)
        {
            t.Find("BtnInvite").GetComponent<IXUIButton>().RegisterClickEventHandler(_OnInviteClick);
        }

        /// <summary>
        /// Rows are reused while scrolling, so every field is rewritten from the entry at index,
        /// including the button ID that _OnInviteClick uses to find the user.
        /// </summary>
        void _WrapContentRalationItemUpdated(Transform t, int index)
        {
            if (SelectedTab < 0 || SelectedTab == 3)//只处理邀请
            {
                return;
            }

            var user = _InviteDoc.InviteLists[SelectedTab][index];
            if (user == null)
            {
                return;
            }
            var name = t.Find("Info/Name").GetComponent<IXUILabelSymbol>();
            var level = t.Find("Info/Level").GetComponent<IXUILabel>();
            var icon = t.Find("Info/AvatarBG/Avatar").GetComponent<IXUISprite>();
            var profession = t.Find("Info/Profession").GetComponent<IXUISprite>();
            var ppt = t.Find("Info/AvatarBG/BattlePointBG/Power").GetComponent<IXUILabel>();
            var guild = t.Find("Info/GuildName").GetComponent<IXUILabel>();
            var inviteBtn = t.Find("BtnInvite").GetComponent<IXUIButton>();
            var invited = t.Find("Invited").gameObject;
            var stateDesc = t.Find("State").GetComponent<IXUILabel>();
            var relation = t.Find("Info/AvatarBG/Relation");
            var plat_wx = t.Find("Info/AvatarBG/Plat/wxLaunch");
            var plat_qq = t.Find("Info/AvatarBG/Plat/qqLaunch");
            var onlineState = t.Find("Info/AvatarBG/Status/Online");
            var offlineState = t.Find("Info/AvatarBG/Status/Offline");



            var picFrame = t.Find("Info/AvatarBG/PicFrameParent");

            // The name label combines the player name with the VIP icon string for their level.
            name.InputText = XCommon.singleton.StringCombine(user.name, XRechargeDocument.GetVIPIconString(user.vip));
            level.SetText("Lv." + user.level.ToString());
            icon.spriteName = XSingleton<XProfessionSkillMgr>.singleton.GetProfHeadIcon2((int)user.profession);
            XUtliPoolLib.ProfSkillTable.RowData pData = XSingleton<XProfessionSkillMgr>.singleton.GetByProfID((int)user.profession);
            if (pData != null)
            {
                profession.SetSprite(pData.ProfIcon, pData.ProIconAtlas);
            }
            ppt.SetText(user.ppt.ToString());
            guild.SetText(XSingleton<XProfessionSkillMgr>.singleton.GetProfName((int)user.profession));
            inviteBtn.ID = (ulong)index;
            // Once an invite has been sent to this user, the button is swapped for the Invited
            // marker.
            inviteBtn.SetVisible(user.bSent == false);
            invited.SetActive(user.bSent == true);
            onlineState.gameObject.SetActive(user.isOnline);
            offlineState.gameObject.SetActive(user.isOnline == false);
        }

        /// <summary>
        /// Looks the user up again by the row index stored in the button ID, then asks the
        /// random-boss document to invite that user's uid.
        /// </summary>
        bool _OnInviteClick(IXUIButton go)
        {
            if (SelectedTab < 0 || SelectedTab == 3)//只处理邀请
            {
                return true;
            }
            var user = _InviteDoc.InviteLists[SelectedTab][(int)go.ID];
            if (user == null)
            {
                return true;
            }
            _RandDoc.ReqTeamOp(TALNEVEX.RandomBossReqType.RandomBoss_TeamInvite, user.uid);

            return true;
        }
        /// <summary>
        /// Boss toggle position saved in Init and restored in invite mode.
        /// </summary>
        Vector3 bossvect;

        #endregion

        #region 加入tab
        void _WrapContentBossItemInit(Transform t, int index)
        {
            t.Find("BtnInvite").GetComponent<IXUIButton>().RegisterClickEventHandler(_JoinTeamClick);
        }

        /// <summary>
        /// Only draws while the join tab is active and the index is inside TeamInBattleInfo, so an
        /// out-of-range row is left as it was.
        /// </summary>
        void _WrapContentBossItemUpdated(Transform t, int index)
        {
            if (SelectedTab != 3)//只处理加入
            {
                return;
            }

            if (index >= _RandDoc.TeamInBattleInfo.Count)
            {
                return;
            }

            var info = _RandDoc.TeamInBattleInfo[index];

            // Stores the team index for _JoinTeamClick.
            t.Find("BtnInvite").GetComponent<IXUIButton>().ID = (ulong)((uint)index);

            var LeaderObj = t.Find("Info/Members/Leader").gameObject;
            var teamName = t.Find("Info/TeamName").GetComponent<IXUILabel>();

            // Hidden first so that a reused row whose team has no member matching leaderid shows
            // no leader marker.
            LeaderObj.SetActive(false);


            // i carries over to the second loop, so slots after the last member are cleared. For
            // example, a team of 2 fills Member0 and Member1 and clears Member2 and Member3, since
            // the row has slots up to 4.
            int i = 0;
            for (; i < info.members.Count; i++)
            {
                var memberObj = t.Find("Info/Members/Member" + i.ToString());
                _SetTeamMemberUI(memberObj, info.members[i]);
                // The leader marker is moved onto the leader's slot, and the team name label is
                // set from that member's name.
                if (info.members[i].roleid == info.leaderid)
                {
                    LeaderObj.SetActive(true);
                    LeaderObj.transform.localPosition = memberObj.localPosition;
                    teamName.SetText(string.Format(XStringDefineProxy.GetString("RANDBOSS_TEAMLEADER_NAME"), info.members[i].name));
                }
            }

            for (; i < 4; i++)
            {
                _SetTeamMemberUI(t.Find("Info/Members/Member" + i.ToString()), null);
            }
        }

        /// <summary>
        /// Skips slots the row does not have; a null member hides the profession icon, and a real
        /// member shows it with that profession's head icon.
        /// </summary>
        void _SetTeamMemberUI(Transform t, RandomBossTeamMemberInfo info)
        {
            if (t == null)
            {
                return;
            }
            if (info == null)
            {
                var p = t.Find("Prof").gameObject;
                p.SetActive(false);
                return;
            }
            var p1 = t.Find("Prof").gameObject;
            p1.SetActive(true);
            var profObj = t.Find("Prof").GetComponent<IXUISprite>();
            var relation = t.Find("Relation");

            profObj.SetVisible(true);
            profObj.SetSprite(XSingleton<XProfessionSkillMgr>.singleton.GetProfHeadIcon2((int)info.pro));

            var picFrame = t.Find("PicFrameParent");
        }

        /// <summary>
        /// Same steps as RefreshInvite but for the join list held by the random-boss document.
        /// </summary>
        void RefreshTeam()
        {
            SetInviteBtnVisible(false);
            int count = _RandDoc.TeamInBattleInfo.Count;

            uiBehaviour.m_BossWrapContent.SetContentCount(count, false);
            uiBehaviour.m_BossScrollView.ResetPosition();
            uiBehaviour.m_EmptyList.SetActive(count == 0);
        }

        /// <summary>
        /// Uses the index stored in the button ID by _WrapContentBossItemUpdated to pick the team
        /// and asks the random-boss document to apply to it.
        /// </summary>
        bool _JoinTeamClick(IXUIButton btn)
        {
            int index = (int)btn.ID;
            _RandDoc.ApplyInTeam(_RandDoc.TeamInBattleInfo[index]);
            return true;
        }
        #endregion
    }
}
