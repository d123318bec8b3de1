/*
 * Runs a small letter window with two actions. Close hides the window. OK loads AssemblyDlg,
 * selects tab 2, shows it with animation and then hides this window. Init fetches the shared
 * invite-code document into m_doc, and RegisterEvent wires the two sprites from the behaviour to
 * the handlers.
 */
using IFix.Core;
using UILib;
using UnityEngine;
using XMainClient;
using XMainClient.UI.UICommon;
using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient.UI
{
    internal class AssemblyLetterlDlg : DlgBase<AssemblyLetterlDlg, AssemblyLetterlBehaviour>
    {
        public XInviteCodeEventDocument m_doc;
        public override string fileName
        {
            [XID(28016)]
            get
            {
                return "Overseas/AssemblyLetterlDlg";
            }
        }

        public override int sysid
        {
            [XID(28017)]
            get
            {
                return XSysDefine.XSys_MilitaryRank.ToInt();
            }
        }

        [XID(28018)]
        protected override void Init()
        {
            base.Init();
            m_doc = XDocuments.GetSpecificDocument<XInviteCodeEventDocument>(XInviteCodeEventDocument.uuID);



        }

        [XID(28019)]
        public override void RegisterEvent()
        {
            base.RegisterEvent();
            uiBehaviour.m_Close.RegisterSpriteClickEventHandler(OnCloseClick);
            uiBehaviour.m_OK.RegisterSpriteClickEventHandler(OnOKClick);

        }

        [XID(28022)]
        protected override void OnShow()
        {
            base.OnShow();
        }

        [XID(28023)]
        protected override void OnHide()
        {
            base.OnHide();

        }
        [XID(28020)]
        public void OnCloseClick(IXUISprite sp)
        {
            singleton.SetVisible(false);
        }
        [XID(28021)]
        public void OnOKClick(IXUISprite sp)
        {
            // Load comes first and the tab id is set before SetVisibleWithAnimation, so the id is
            // already in place when AssemblyDlg starts showing.
            AssemblyDlg.singleton.Load();
            AssemblyDlg.singleton.currentTabID = 2;
            AssemblyDlg.singleton.SetVisibleWithAnimation(true);
			// This window hides only after AssemblyDlg has been told to show.
			singleton.SetVisible(false);

        }

    }
}
