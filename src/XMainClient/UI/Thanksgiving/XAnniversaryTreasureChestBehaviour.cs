/*
 * Binds the chest window's close sprite and its item count label in Awake, both by paths under Bg.
 */
using UnityEngine;
using UILib;
using XMainClient.UI.UICommon;

namespace XMainClient
{
    class XAnniversaryTreasureChestBehaviour : DlgBehaviourBase
    {
        public IXUISprite m_Close;
        public IXUILabel m_Num;
        void Awake()
        {
            m_Close = transform.Find("Bg/Close").GetComponent("XUISprite") as IXUISprite;
            m_Num = transform.Find("Bg/ItemTpl/Num").GetComponent("XUILabel") as IXUILabel;
        }
    }
}
