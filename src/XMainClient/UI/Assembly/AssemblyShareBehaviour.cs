/*
 * Caches the share card's widgets: the close sprite, the code, name and server labels, and the
 * Facebook and Twitter buttons, each found by a fixed path under Bg. AssemblyShareDlg fills the
 * labels and switches the buttons and the close sprite on and off.
 */
using IFix.Core;
using UnityEngine;
using UILib;
using XUtliPoolLib;
using XMainClient.UI.UICommon;

// ReSharper disable once CheckNamespace
namespace XMainClient.UI
{
    internal class AssemblyShareBehaviour : DlgBehaviourBase
    {
        public IXUISprite m_Close;
        public IXUILabel m_Code;
        public IXUILabel m_Name;
        public IXUILabel m_Server;
        public IXUIButton TwitterShare;
        public IXUIButton FacebookShare;
        [XID(28036)]
        void Awake()
        {
            m_Close = transform.Find("Bg/Close").GetComponent("XUISprite") as IXUISprite;
            FacebookShare = transform.Find("Bg/FBShareBtn").GetComponent<IXUIButton>();
            TwitterShare = transform.Find("Bg/twitterShareBtn").GetComponent<IXUIButton>();
            m_Code = transform.Find("Bg/Code").GetComponent<IXUILabel>();
            m_Name = transform.Find("Bg/Name").GetComponent<IXUILabel>();
            m_Server = transform.Find("Bg/Server").GetComponent<IXUILabel>();

        }
    }
}
