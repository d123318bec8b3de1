/*
 * Looks up by path, when the object wakes, the invited-list dialog's close, ignore and deny
 * buttons, its scroll view and wrap content, and the marker shown when there are no invitations.
 */
using UILib;
using UnityEngine;
using XMainClient.UI.UICommon;

namespace XMainClient
{
    internal class RandomBossTeamInvitedListBehaviour : DlgBehaviourBase
    {
        public IXUIButton m_Close;
        public IXUIButton m_BtnIgnore;
        public IXUIButton m_BtnDeny;

        public IXUIScrollView m_ScrollView;
        public IXUIWrapContent m_WrapContent;

        public GameObject m_NoInvitation;

        private void Awake()
        {
            m_Close = (base.transform.Find("Bg/Bg2/Close").GetComponent("XUIButton") as IXUIButton);

            // All widgets except Close are found relative to Bg.
            Transform trans = base.transform.Find("Bg");
            m_BtnIgnore = trans.Find("BtnIgnore").GetComponent("XUIButton") as IXUIButton;
            m_BtnDeny = trans.Find("BtnDeny").GetComponent("XUIButton") as IXUIButton;

            m_ScrollView = trans.Find("Panel").GetComponent("XUIScrollView") as IXUIScrollView;
            m_WrapContent = trans.Find("Panel/WrapContent").GetComponent("XUIWrapContent") as IXUIWrapContent;

            m_NoInvitation = trans.Find("NoInvitation").gameObject;
        }
    }
}
