/*
 * Looks up the share dialog's back button, picture and two share buttons under "Bg" on wake, and
 * exposes them as public fields for FashionAllShareDlg.
 */
using UnityEngine;
using XUtliPoolLib;
using UILib;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
    internal class FashionAllShareBehaviour : DlgBehaviourBase
    {
        public IXUIButton mTwitterShareBtn;
        public IXUIButton mFacebookShareBtn;
        public IXUIButton m_BtnBlack;

        public IXUITexture m_CaptureTexture;
        void Awake()
        {
            m_BtnBlack = transform.Find("Bg/back").GetComponent("XUIButton") as IXUIButton;
            m_CaptureTexture = transform.Find("Bg/picture").GetComponent("XUITexture") as IXUITexture;

            mTwitterShareBtn = transform.Find("Bg/twitterShare").GetComponent("XUIButton") as IXUIButton;
            // The Facebook share button is the node named "Bg/SwitchAccount".
            mFacebookShareBtn = transform.Find("Bg/SwitchAccount").GetComponent("XUIButton") as IXUIButton;
        }

    }
}
