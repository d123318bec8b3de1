/*
 * Binds the recharge window: the close sprite, the scroll view and its Grid list, and a pool
 * cloned from the TplDiamond template.
 */
using UnityEngine;
using UILib;
using XUtliPoolLib;
using XMainClient.UI.UICommon;

namespace XMainClient
{
    class XAnniversaryTreasurePayBeHaviour : DlgBehaviourBase
    {
        public IXUIList m_RechargeItemList;
        public IXUIScrollView m_RechargeScrollView;
        public IXUISprite m_Close;
        public XUIPool m_RechargeDiamondPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

        void Awake()
        {
            m_Close = transform.Find("Bg/Close").GetComponent("XUISprite") as IXUISprite;
            m_RechargeScrollView = transform.Find("Bg/RechargeFrame/Scroll View").GetComponent("XUIScrollView") as IXUIScrollView;
            m_RechargeItemList = transform.Find("Bg/RechargeFrame/Scroll View/Grid").GetComponent("XUIList")as IXUIList;
            Transform tempRecharge = transform.Find("Bg/RechargeFrame/Scroll View/Grid/TplDiamond");
            // The pool's container is the template's grandparent, the Scroll View, rather than the
            // Grid that holds the template itself.
            m_RechargeDiamondPool.SetupPool(tempRecharge.parent.parent.gameObject, tempRecharge.gameObject, 8, false);
        }
    }
}
