/*
 * Shows a captured picture full screen with the main menu hidden, offering back, Twitter and
 * Facebook share buttons. Callers pass the texture to Show, which stores it and makes the dialog
 * visible; OnShow then applies the stored texture to the picture widget. Both share buttons check
 * XLoginDocument.HasFacebookApp. When it is false they show a tip and stop; otherwise they call
 * XScreenShotMgr.ShareScreen(false).
 */
using UILib;
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
    internal class FashionAllShareDlg : DlgBase<FashionAllShareDlg, FashionAllShareBehaviour>
    {
        public override string fileName
        {
            get
            {
                return "Overseas/FashionAllShare";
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
        public override bool hideMainMenu
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Set only by Show. OnShow applies whatever this holds, so a show not started through Show
        /// reuses the last texture, or null if none was ever given.
        /// </summary>
        Texture2D texture;
        protected override void Init()
        {
            base.Init();
        }

        protected override void OnShow()
        {
            base.OnShow();
            uiBehaviour.m_CaptureTexture.SetRuntimeTex(texture, true);
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();
            uiBehaviour.m_BtnBlack.RegisterClickEventHandler(OnCloseClick);

            uiBehaviour.mTwitterShareBtn.RegisterClickEventHandler(TwitterShare); //Twitter分享
            uiBehaviour.mFacebookShareBtn.RegisterClickEventHandler(ReqShare); //Facebook分享
        }


        //Twitter分享
        public bool TwitterShare(IXUIButton btn)
        {
            XSingleton<XDebug>.singleton.AddLog("TwitterShare share  ------  ReqShare");

            // Returning true after the tip ends the click without sharing.
            if (!XSingleton<XLoginDocument>.singleton.HasFacebookApp())
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip("twitter", "fece00");
                return true;
            }

            XSingleton<XScreenShotMgr>.singleton.ShareScreen(false);
            return true;
        }
        //Facebook分享
        public bool ReqShare(IXUIButton btn)
        {
            XSingleton<XDebug>.singleton.AddLog("facebook share  ------  ReqShare");

            if (!XSingleton<XLoginDocument>.singleton.HasFacebookApp())
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("ERROR_FACEBOOK_00001"), "fece00");
                return true;
            }
            XSingleton<XScreenShotMgr>.singleton.ShareScreen(false);
            return true;
        }

        bool OnCloseClick(IXUIButton btn)
        {
            // Hides with the animation rather than at once, and nothing here clears the stored
            // texture.
            SetVisibleWithAnimation(false, null);
            return true;
        }
        public void Show(Texture2D tex)
        {
            // Stored first so it is in place when OnShow applies it to the picture.
            texture = tex;
            SetVisible(true, true);
        }

        protected override void OnHide()
        {
            base.OnHide();
        }
		
        protected override void OnUnload()
        {
            base.OnUnload();
        }
    }
}
