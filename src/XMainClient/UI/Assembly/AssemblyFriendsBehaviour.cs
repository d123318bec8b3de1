/*
 * Caches the friend window's close sprite and sets up RankPool from the row template at
 * Bg/List/tpl, with the template's parent as the container for fetched rows. AssemblyFriendsDlg
 * reads both fields after Awake.
 */
using IFix.Core;
using UnityEngine;
using UILib;
using XUtliPoolLib;
using XMainClient.UI.UICommon;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace XMainClient.UI
{
    internal class AssemblyFriendsBehaviour : DlgBehaviourBase
    {
        public IXUISprite m_Close;
        public XUIPool RankPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        [XID(28015)]
        void Awake()
        {
            m_Close = transform.Find("Bg/Close").GetComponent("XUISprite") as IXUISprite;
            Transform itemTransform = transform.Find("Bg/List/tpl");
            RankPool.SetupPool(itemTransform.parent.gameObject, itemTransform.gameObject, 30, false);
        }
    }
}
