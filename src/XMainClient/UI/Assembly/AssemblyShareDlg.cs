/*
 * Shows a share card with the player's name, server and recruit code, captures a screenshot and
 * then reveals the share controls. RegisterEvent hides both share buttons and the close sprite.
 * OnShow fills the labels, calls CaptureScreenshot and sets a 0.2-second timer whose callback,
 * PlayScreenFx, turns those controls back on through SetShaerButton. The Facebook handler checks
 * for the app first and hands off to ShareScreen only when the app is present.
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
    internal class AssemblyShareDlg : DlgBase<AssemblyShareDlg, AssemblyShareBehaviour>
    {
        public XInviteCodeEventDocument m_doc;
        public override string fileName
        {
            [XID(28025)]
            get
            {
                return "Overseas/AssemblyShareDlg";
            }
        }

        public override int sysid
        {
            [XID(28026)]
            get
            {
                return XSysDefine.XSys_MilitaryRank.ToInt();
            }
        }

        [XID(28027)]
        protected override void Init()
        {
            base.Init();
            m_doc = XDocuments.GetSpecificDocument<XInviteCodeEventDocument>(XInviteCodeEventDocument.uuID);

        }

        [XID(28028)]
        public override void RegisterEvent()
        {
            base.RegisterEvent();
            uiBehaviour.m_Close.RegisterSpriteClickEventHandler(ClickClose);
            uiBehaviour.TwitterShare.RegisterClickEventHandler(ClickTwitterShare);
            uiBehaviour.FacebookShare.RegisterClickEventHandler(ClickFacebookShare);
            // These three controls stay hidden until the timer set in OnShow fires, which comes
            // after CaptureScreenshot has been called.
            uiBehaviour.TwitterShare.gameObject.SetActive(false);
            uiBehaviour.FacebookShare.gameObject.SetActive(false);
            uiBehaviour.m_Close.gameObject.SetActive(false);
        }

        [XID(28032)]
        protected override void OnShow()
        {
            base.OnShow();
            // A fresh document lookup is stored in a local variable; it uses the same uuID lookup
            // as the one that sets m_doc in Init.
            XInviteCodeEventDocument doc = XDocuments.GetSpecificDocument<XInviteCodeEventDocument>(XInviteCodeEventDocument.uuID);
            uiBehaviour.m_Name.SetText(XSingleton<XAttributeMgr>.singleton.XPlayerData.Name);
            uiBehaviour.m_Server.SetText(XSingleton<XClientNetwork>.singleton.Server);
            uiBehaviour.m_Code.SetText(doc.recruitCode);
            XSingleton<XScreenShotMgr>.singleton.CaptureScreenshot();
            // The callback argument is null, and PlayScreenFx ignores its parameter.
            XSingleton<XTimerMgr>.singleton.SetTimer(0.2f, PlayScreenFx, null);
        }

        [XID(28034)]
        public void SetShaerButton()
        {
            // This turns back on exactly the three controls that RegisterEvent switched off.
            uiBehaviour.TwitterShare.gameObject.SetActive(true);
            uiBehaviour.FacebookShare.gameObject.SetActive(true);
            uiBehaviour.m_Close.gameObject.SetActive(true);
        }
      
        [XID(28033)]
        public void PlayScreenFx(object obj)
        {
			SetShaerButton();
        }

        [XID(28035)]
        protected override void OnHide()
        {
            base.OnHide();
        }

        [XID(28029)]
        public void ClickClose(IXUISprite sp)
        {
            SetVisible(false);
        }

        [XID(28030)]
        public bool ClickTwitterShare(IXUIButton bu)
        {
            return true;
        }


        [XID(28031)]
        public bool ClickFacebookShare(IXUIButton bu)
        {
            XSingleton<XDebug>.singleton.AddLog("facebook share  ------  ReqShare");
            // Without the Facebook app, a system tip is shown and the handler returns true without
            // sharing.
            if (!XSingleton<XLoginDocument>.singleton.HasFacebookApp())
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("ERROR_FACEBOOK_00001"), "fece00");
                return true;
            }
            // ShareScreen is only reached once the app check has passed.
            XSingleton<XScreenShotMgr>.singleton.ShareScreen();
			return true;
        }

    }
}
