/*
 * Caches the letter window's close and OK sprites from fixed paths under Bg. AssemblyLetterlDlg
 * registers its click handlers on these sprites.
 */
using IFix.Core;
using UnityEngine;
using UILib;
using XUtliPoolLib;
using XMainClient.UI.UICommon;

// ReSharper disable once CheckNamespace
namespace XMainClient.UI
{
    internal class AssemblyLetterlBehaviour : DlgBehaviourBase
    {
        public IXUISprite m_Close;
        public IXUISprite m_OK;
        [XID(28024)]
        void Awake()
        {
            m_Close = transform.Find("Bg/Close").GetComponent("XUISprite") as IXUISprite;
            m_OK = transform.Find("Bg/OK").GetComponent("XUISprite") as IXUISprite;
        }
    }
}
