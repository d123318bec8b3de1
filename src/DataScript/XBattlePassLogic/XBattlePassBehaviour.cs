/*
 * Gives the battle pass dialog the objects it uses from its prefab: the close button, the help
 * sprite on that button, the right-hand panel, and a pool of tab items. Awake finds each object by
 * a fixed child path, so renaming or moving a node in the prefab breaks this lookup.
 */
using UnityEngine;
using UILib;
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
    internal class BattlePassBehaviour : DlgBehaviourBase
    {
        public IXUIButton m_BtnClose;
        public IXUISprite m_BtnTips;
        public XUIPool m_TabPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
        public Transform m_rightTra;
        public Transform m_tabParent;

        void Awake()
        {
            Transform m_tpl = transform.Find("Bg/padTabs/Grid/TabTpl");
            // The pool clones the TabTpl node under its own parent Grid, so every fetched tab
            // becomes a sibling of the template.
            m_TabPool.SetupPool(m_tpl.transform.parent.gameObject, m_tpl.gameObject, 2, false);
            m_tabParent = transform.Find("Bg/padTabs/Grid");
            
            m_rightTra = this.transform.Find("Bg/right");
            m_BtnClose = transform.Find("Bg/Close").GetComponent("XUIButton") as IXUIButton;
            m_BtnTips = transform.Find("Bg/Close/wenhao").GetComponent("XUISprite") as IXUISprite;

        }
    }
}
