/*
 * Binds the invite dialog's widgets by path when the object wakes: four tab check boxes, two
 * scroll lists, an empty-list marker, add-friend and join-guild buttons, and close sprites. Awake
 * tags each tab with an ID and starts every button and list hidden or inactive.
 */
using UILib;
using UnityEngine;
using XMainClient.UI.UICommon;

namespace XMainClient
{
    internal class RandomBossTeamInviteBehaviour : DlgBehaviourBase
    {
        public IXUICheckBox m_ToggleRecommand;
        public IXUICheckBox m_ToggleGuild;
        public IXUICheckBox m_ToggleFriend;
        public IXUICheckBox m_ToggleBoss;

        public IXUIScrollView m_RalationScrollView;
        public IXUIWrapContent m_RalationWrapContent;

        public IXUIScrollView m_BossScrollView;
        public IXUIWrapContent m_BossWrapContent;

        public GameObject m_EmptyList;
        public IXUIButton m_BtnAddFriendBottom;
        public IXUIButton m_BtnAddFriendMiddle;
        public IXUIButton m_BtnJoinGuild;
        public IXUISprite m_ClosedSpr;
        public IXUISprite m_BtnClose;

        public GameObject m_TeamRalation;
        public GameObject m_TeamBoss;

        private void Awake()
        {
            this.m_ToggleRecommand = (base.transform.Find("Main/Tab/ToggleRecommand").GetComponent("XUICheckBox") as IXUICheckBox);
            this.m_ToggleGuild = (base.transform.Find("Main/Tab/ToggleGuild").GetComponent("XUICheckBox") as IXUICheckBox);
            this.m_ToggleFriend = (base.transform.Find("Main/Tab/ToggleFriend").GetComponent("XUICheckBox") as IXUICheckBox);
            this.m_ToggleBoss = (base.transform.Find("Main/Tab/ToggleBoss").GetComponent("XUICheckBox") as IXUICheckBox);
            // Tab IDs: recommended 0, friend 1, guild 2, boss 3. The IDs do not follow the order
            // in which the tabs are looked up, so any code that switches on them must use these
            // values.
            this.m_ToggleRecommand.ID = 0UL;
            this.m_ToggleFriend.ID = 1UL;
            this.m_ToggleGuild.ID = 2UL;
            this.m_ToggleBoss.ID = 3UL;
            // Each list pairs a scroll view on the container with a wrap content on its Inviteinfo
            // child.
            this.m_RalationScrollView = (base.transform.Find("Main/TeamRalation").GetComponent("XUIScrollView") as IXUIScrollView);
            this.m_RalationWrapContent = (base.transform.Find("Main/TeamRalation/Inviteinfo").GetComponent("XUIWrapContent") as IXUIWrapContent);
            this.m_BossScrollView = (base.transform.Find("Main/TeamBoss").GetComponent("XUIScrollView") as IXUIScrollView);
            this.m_BossWrapContent = (base.transform.Find("Main/TeamBoss/Inviteinfo").GetComponent("XUIWrapContent") as IXUIWrapContent);
            
            this.m_EmptyList = base.transform.Find("Main/Empty").gameObject;
            this.m_BtnAddFriendBottom = (base.transform.Find("Main/BtnAddFriendBottom").GetComponent("XUIButton") as IXUIButton);
            this.m_BtnAddFriendMiddle = (base.transform.Find("Main/BtnAddFriendMiddle").GetComponent("XUIButton") as IXUIButton);
            this.m_BtnJoinGuild = (base.transform.Find("Main/BtnJoinGuild").GetComponent("XUIButton") as IXUIButton);
            // All three buttons start hidden.
            this.m_BtnAddFriendBottom.SetVisible(false);
            this.m_BtnAddFriendMiddle.SetVisible(false);
            this.m_BtnJoinGuild.SetVisible(false);
            this.m_ClosedSpr = (base.transform.Find("Main/Close").GetComponent("XUISprite") as IXUISprite);
            this.m_BtnClose = (base.transform.Find("Main/Closesp").GetComponent("XUISprite") as IXUISprite);

            // These are the same objects as the scroll views found above. Both start inactive, so
            // neither list shows until one is turned on.
            this.m_TeamRalation = base.transform.Find("Main/TeamRalation").gameObject;
            this.m_TeamBoss = base.transform.Find("Main/TeamBoss").gameObject;
            this.m_TeamRalation.SetActive(false);
            this.m_TeamBoss.SetActive(false);
        }
    }
}
