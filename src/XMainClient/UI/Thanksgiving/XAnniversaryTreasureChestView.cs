/*
 * Runs the chest tip window for the WinningTips prefab. Init fetches the treasure document and
 * wires the close sprite. ShowFrame makes the window visible and writes a count into the number
 * label, and clicking close hides it again. Per its properties, the window is in the normal group,
 * loads automatically, counts as main UI and is pushed on the stack.
 */
using UnityEngine;
using XUtliPoolLib;
using TALNEVEX;
using UILib;
using XMainClient.UI;
using XMainClient.UI.UICommon;
namespace XMainClient
{
    class XAnniversaryTreasureChestView : DlgBase<XAnniversaryTreasureChestView, XAnniversaryTreasureChestBehaviour>
    {
        XAnniversaryTreasureDocument doc;

        public override int group
        {
            get
            {
                return (int)DlgGroup.Normal;
            }
        }
        public override bool autoload
        {
            get
            {
                return true;
            }
        }
        public override bool isMainUI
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
        public override string fileName
        {
            get
            {
                return "GameSystem/AnniversaryTreasure/WinningTips";
            }
        }

        protected override void Init()
        {
            base.Init();
            doc = XDocuments.GetSpecificDocument<XAnniversaryTreasureDocument>(XAnniversaryTreasureDocument.uuID);
            uiBehaviour.m_Close.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(OnCloseClick));
        }

        /// <summary>
        /// Hides the window through the same SetVisible call that ShowFrame uses to open it, with
        /// true as the second argument in both.
        /// </summary>
        private void OnCloseClick(IXUISprite sp)
        {
            SetVisible(false, true);
        }

        protected override void OnShow()
        {
            base.OnShow();
        }

        /// <summary>
        /// Makes the window visible before writing the label; num + "" turns the count into text,
        /// so num 5 shows as "5".
        /// </summary>
        public void ShowFrame(uint num)
        {
            SetVisible(true, true);
            uiBehaviour.m_Num.SetText(num + "");
        }
    }
}
