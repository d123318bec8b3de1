/*
 * Finds the area-selection dialog's widgets under its "Bg" node when the component wakes. The
 * dialog class then reads them through these public fields.
 */
using UnityEngine;
using XUtliPoolLib;
using UILib;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
    internal class FashionAllSelectAreaBehaviour : DlgBehaviourBase
    {
        public IXUIButton m_BtnOk;
        public IXUIButton m_BtnClose;
        public GameObject m_Biggo;
        public IXUILabel m_BigLabel;

        void Awake()
        {
            m_BtnOk = transform.Find("Bg/Select1").GetComponent("XUIButton") as IXUIButton;
            m_BtnClose = transform.Find("Bg/Close").GetComponent("XUIButton") as IXUIButton;

            // The whole frame object is kept because the dialog builds its area combobox on it.
            m_Biggo = transform.Find("Bg/ProfFrame1").gameObject;
            m_BigLabel = transform.Find("Bg/ProfFrame1/Select/Label").GetComponent("XUILabel") as IXUILabel;
        }
    }
}
