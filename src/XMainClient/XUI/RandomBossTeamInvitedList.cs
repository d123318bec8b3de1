/*
 * Shows the invitations the player has received for random boss teams in a scrolling list and
 * keeps it fresh while open. On show or stack refresh it kills any running timer and starts a
 * chain in which each tick requests the list from XRandomBossDocument and schedules the next tick
 * after 3. The chain stops once the dialog is no longer visible. RefreshPage sizes the list from
 * the document's InvitedList, and WrapContentItemUpdated fills each row. Row buttons agree to join
 * a team or enter the boss scene, depending on the invite's isleader flag.
 */
using System;
using UILib;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient
{
    internal class RandomBossTeamInvitedListView : DlgBase<RandomBossTeamInvitedListView, RandomBossTeamInvitedListBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "GameSystem/RandBoss/RandBossInviteListDlg";
            }
        }

        public override int layer
        {
            get
            {
                return 1;
            }
        }

        public override int group
        {
            get
            {
                return 1;
            }
        }

        public override bool autoload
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

        /// <summary>
        /// The document also holds a reference back to this view, set in Init and cleared in
        /// OnUnload.
        /// </summary>
        private XRandomBossDocument doc;
        /// <summary>
        /// The current timer in the auto-refresh chain. It is killed on hide, unload and before
        /// each restart.
        /// </summary>
        private uint m_TimerID;

        protected override void Init()
        {
            base.Init();
            doc = XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID);
            doc.InvitedView = this;
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Close.RegisterClickEventHandler(_OnCloseBtnClick);
            uiBehaviour.m_BtnIgnore.RegisterClickEventHandler(_OnIgnoreBtnClick);
            uiBehaviour.m_BtnDeny.RegisterClickEventHandler(_OnDenyBtnClick);
            uiBehaviour.m_WrapContent.RegisterItemUpdateEventHandler(WrapContentItemUpdated);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Killing first prevents a second timer chain from running alongside an existing one.
            XSingleton<XTimerMgr>.singleton.KillTimer(m_TimerID);
            _AutoRefresh(null);
        }

        protected override void OnHide()
        {
            base.OnHide();
            XSingleton<XTimerMgr>.singleton.KillTimer(m_TimerID);
        }

        protected override void OnUnload()
        {
            XSingleton<XTimerMgr>.singleton.KillTimer(m_TimerID);
            doc.InvitedView = null;
            base.OnUnload();
        }

        public override void StackRefresh()
        {
            XSingleton<XTimerMgr>.singleton.KillTimer(m_TimerID);
            _AutoRefresh(null);
        }

        /// <summary>
        /// Requests the list and reschedules itself only while visible. A tick after hiding ends
        /// the chain without setting a new timer.
        /// </summary>
        private void _AutoRefresh(object param)
        {
            if (IsVisible())
            {
                doc.ReqInvitedList();
                m_TimerID = XSingleton<XTimerMgr>.singleton.SetTimer(3, _AutoRefresh, null);
            }
        }

        private bool _OnCloseBtnClick(IXUIButton go)
        {
            this.SetVisibleWithAnimation(false, null);
            return true;
        }

        private bool _OnIgnoreBtnClick(IXUIButton go)
        {
            // Ignore and deny each send their request and then close the dialog.
            doc.ReqIgnoreAll();
            this.SetVisibleWithAnimation(false, null);
            return true;
        }

        private bool _OnDenyBtnClick(IXUIButton go)
        {
            doc.ReqDeny();
            this.SetVisibleWithAnimation(false, null);
            return true;
        }

        /// <summary>
        /// Deny is hidden and the "no invitation" marker shown when the list is empty, and the wrap
        /// content gets one item per invite.
        /// </summary>
        public void RefreshPage()
        {
            var list = doc.InvitedList;
            uiBehaviour.m_BtnDeny.SetVisible(list.Count != 0);
            uiBehaviour.m_WrapContent.SetContentCount(list.Count, false);
            uiBehaviour.m_NoInvitation.SetActive(list.Count == 0);
        }

        private void WrapContentItemUpdated(Transform t, int index)
        {
            // Wrap content can ask for an index past the end if the list shrank since the count
            // was set. Such rows are logged and left unfilled.
            if (index >= doc.InvitedList.Count)
            {
                XSingleton<XDebug>.singleton.AddErrorLog("Item index out of range: ", index.ToString(), null, null, null, null);
                return;
            }

            var item = doc.InvitedList[index];

            var dungeonName = t.Find("DungeonName").GetComponent<IXUILabel>();
            var playerName = t.Find("Name").GetComponent<IXUILabel>();
            var time = t.Find("Time").GetComponent<IXUILabel>();
            var memCount = t.Find("MemberCount").GetComponent<IXUILabel>();
            var btnJoin = t.Find("BtnJoin").GetComponent<IXUIButton>();

            SceneTable.RowData data = XSingleton<XSceneMgr>.singleton.GetSceneData(item.sceneid);
            dungeonName.SetText(data.Comment);
            playerName.SetText(item.invitename);
            // The row's list index is stored on the button so the click handler can find the
            // invite again.
            btnJoin.ID = (ulong)index;
            time.SetText(XSingleton<UiUtility>.singleton.TimeFormatSince1970(item.time, "HH:mm", true));
            // The member count is shown against a fixed capacity of 4, for example "2/4".
            memCount.SetText(string.Format("{0}/{1}", item.cnt, 4));
            // Invites from a team leader join the team; all others enter the boss scene directly.
            if (item.isleader)
            {
                btnJoin.RegisterClickEventHandler(_OnJoinBtnClick);
            }
            else
            {
                btnJoin.RegisterClickEventHandler(_OnEnterSceneClick);
            }
        }

        private bool _OnJoinBtnClick(IXUIButton go)
        {
            int	index = (int)go.ID;
            // The list may have been refreshed since the row was drawn. An index past the end does
            // nothing.
            if (index >= doc.InvitedList.Count)
            {
                return true;
            }

            var item = doc.InvitedList[index];
            doc.ReqTeamAgree(item);
            return true;
        }

        private bool _OnEnterSceneClick(IXUIButton go)
        {
            int index = (int)go.ID;
            if (index >= doc.InvitedList.Count)
            {
                return true;
            }

            var item = doc.InvitedList[index];
            doc.ReqEnterBossScene(item.sceneid);
            return true;
        }
    }
}
