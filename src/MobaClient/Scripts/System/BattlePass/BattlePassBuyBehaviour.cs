/*
 * Holds the widgets of the battle pass purchase dialog, found by child path in Awake: a close
 * button and two price entries. Each price child is read as both a button and a label, and the
 * buttons get IDs 1 and 2 to tell them apart.
 */
using UnityEngine;
using XUtliPoolLib;
using UnityEngine.EventSystems;
using TALNEVEX;
using XMainClient.UI.UICommon;
using UILib;

namespace XMainClient.UI
{
    internal class BattlePassBuyBehaviour : DlgBehaviourBase
    {
        public IXUIButton m_BtnClose;
        public IXUIButton m_BtnL;
        public IXUIButton m_BtnR;
        public IXUILabel m_LabelL;
        public IXUILabel m_LabelR;

        private void Awake()
        {
            m_BtnClose = transform.Find("close").GetComponent("XUIButton") as IXUIButton;
            m_BtnL = transform.Find("priceL").GetComponent("XUIButton") as IXUIButton;
            m_BtnL.ID = 1;
            m_BtnR = transform.Find("priceR").GetComponent("XUIButton") as IXUIButton;
            m_BtnR.ID = 2;
            m_LabelL = transform.Find("priceL").GetComponent("XUILabel") as IXUILabel;
            m_LabelR = transform.Find("priceR").GetComponent("XUILabel") as IXUILabel;
        }
    }
}
