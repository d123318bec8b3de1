/*
 * Shows the two battle pass purchase options and sends a purchase after the player confirms it.
 * OnShow reads rows 1 and 2 of the document's buy table for the left and right prices. A click on
 * either buy button opens a confirm dialog that shows that row's price. When the player confirms,
 * SendBuyPass hands the row ID to the document's BuyPass.
 */
using UnityEngine;
using System.Text;
using UILib;
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient.UI
{
    internal class BattlePassBuyView : DlgBase<BattlePassBuyView, BattlePassBuyBehaviour>
    {
        private XBattlePassDocument _doc;
        /// <summary>
        /// ID of the buy row waiting for confirmation; OnBuyPassClick sets it and SendBuyPass reads
        /// it, so it bridges the click and the dialog callback.
        /// </summary>
        private uint CurrID = 0;
        public override string fileName
        {
            get
            {
                return "GameSystem/BattlePass/BattlePasBanner";
            }
        }

        protected override void Init()
        {
            base.Init();
            _doc = XBattlePassDocument.Doc;
        }

        public override void RegisterEvent()
        {
            base.RegisterEvent();

            uiBehaviour.m_BtnClose.RegisterClickEventHandler(OnCloseClick);
            // Both buy buttons share one handler and differ only by their ID, which is used
            // directly as a BattlePassBuy row ID.
            uiBehaviour.m_BtnL.RegisterClickEventHandler(OnBuyPassClick);
            uiBehaviour.m_BtnR.RegisterClickEventHandler(OnBuyPassClick);
        }

        protected override void OnShow()
        {
            base.OnShow();

            BattlePassBuy.RowData row = _doc.BattlePassBuyTable.GetByID(1u);
            uiBehaviour.m_LabelL.SetText(row.Price.ToString());
            row = _doc.BattlePassBuyTable.GetByID(2u);
            uiBehaviour.m_LabelR.SetText(row.Price.ToString());
        }

        private bool OnCloseClick(IXUIButton btn)
        {
            SetVisible(false, true);
            return true;
        }

        private bool OnBuyPassClick(IXUIButton btn)
        {
            CurrID = (uint)btn.ID;
            BattlePassBuy.RowData row = _doc.BattlePassBuyTable.GetByID(CurrID);
            // The config value "BattlePassBuyItem" is cast to ItemEnum to pick the currency icon
            // shown next to the price in the confirm text.
            int type = XSingleton<XGlobalConfig>.singleton.GetInt("BattlePassBuyItem");
            string cost = XLabelSymbolHelper.FormatCostWithIcon((int)row.Price, (ItemEnum)type);
            string content = string.Format(XStringDefineProxy.GetString("BattlePassBuyTips"), cost);
            XSingleton<UiUtility>.singleton.ShowModalDialog(content, XStringDefineProxy.GetString("COMMON_OK"), XStringDefineProxy.GetString("COMMON_CANCEL"), SendBuyPass);
            return true;
        }

        private bool SendBuyPass(IXUIButton btn)
        {
            // Closes the confirm dialog before the purchase request goes out.
            ModalDlg.singleton.SetVisible(false, true);
            _doc.BuyPass(CurrID);
            return true;
        }
    }
}
