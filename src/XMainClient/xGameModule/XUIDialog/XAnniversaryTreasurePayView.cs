/*
 * Builds a purchase list with one entry per row of the treasure document's PayTable, and starts an
 * SDK recharge when an entry is clicked. Each time the dialog is shown, RefreshData rebuilds the
 * entries from a pool. Each button stores its row index in its ID, and OnPayItemClick reads that
 * index back. How the price is drawn depends on the global XRechargeDocument.IsExPackageUsed flag.
 */
using UnityEngine;
using XUtliPoolLib;
using UILib;
using XMainClient.UI;
using XMainClient.UI.UICommon;

namespace XMainClient
{
	internal class XAnniversaryTreasurePayView : DlgBase<XAnniversaryTreasurePayView, XAnniversaryTreasurePayBeHaviour>
	{
		public override int group
		{
			get { return 1; }
		}

		public override bool autoload { get { return true; } }

		public override bool isMainUI { get { return true; } }

		public override bool pushstack { get { return true; } }

		public override string fileName
		{
			get
			{
				return "GameSystem/AnniversaryTreasure/TreasuryKeyMall";
			}
		}
		private XAnniversaryTreasureDocument doc;
		protected override void Init()
		{
			base.Init();
			// The document is cached once here, and RefreshData and OnPayItemClick both read
			// PayTable through it.
			doc = XDocuments.GetSpecificDocument<XAnniversaryTreasureDocument>(XAnniversaryTreasureDocument.uuID);
			uiBehaviour.m_Close.RegisterSpriteClickEventHandler(OnCloseClick);
		}

		private void OnCloseClick(IXUISprite sp)
		{
			SetVisible(false, true);
		}

		protected override void OnShow()
		{
			base.OnShow();
			RefreshData();
		}

		private void RefreshData()
		{
			// FakeReturnAll before the loop and ActualReturnAll after it bracket the rebuild, so
			// the list always matches the current table length.
			uiBehaviour.m_RechargeDiamondPool.FakeReturnAll();
			for (int i = 0; i < doc.PayTable.Table.Length; i++)
			{
				GameObject go = uiBehaviour.m_RechargeDiamondPool.FetchGameObject(false);
				go.transform.parent = uiBehaviour.m_RechargeItemList.gameObject.transform;
				go.transform.localScale = Vector3.one;
				IXUIButton button = go.transform.GetComponent("XUIButton") as IXUIButton;
				// The row index is kept on the button so that the single shared click handler can
				// find which row was pressed.
				button.ID = (ulong)i;
				button.RegisterClickEventHandler(OnPayItemClick);
				RefreshDiamondItem(go, doc.PayTable.Table[i]);
			}
			uiBehaviour.m_RechargeItemList.Refresh();
			uiBehaviour.m_RechargeDiamondPool.ActualReturnAll(false);
		}

		private void RefreshDiamondItem(GameObject item, PayTreasureTable.RowData data)
		{
			IXUILabel priceLabel = item.transform.Find("Price").GetComponent("XUILabel") as IXUILabel;
            IXUILabelSymbol specilBmpLabelSymbol = item.transform.Find("Thrid").GetComponent("XUILabelSymbol") as IXUILabelSymbol;
			IXUILabel numLabel = item.transform.Find("Num").GetComponent("XUILabel") as IXUILabel;
			IXUITexture itemIcon = item.transform.Find("Icon").GetComponent("XUITexture") as IXUITexture;

			// When the flag is set, the label shows CostPoints, an icon, "+" and CostPoints again
			// with a coloured point word. Otherwise it shows the plain showprice text.
			if (XRechargeDocument.IsExPackageUsed)
			{
				if (specilBmpLabelSymbol != null) specilBmpLabelSymbol.SetVisible(true);
				priceLabel.SetVisible(false);
				specilBmpLabelSymbol.InputText = data.CostPoints.ToString() + XLabelSymbolHelper.FormatSmallIcon(9) + "+" + data.CostPoints.ToString() + "[FFE96B]" + XStringDefineProxy.GetString("POINT") + "[-]";
			}
			else
			{
				if (specilBmpLabelSymbol != null) specilBmpLabelSymbol.SetVisible(false);
				priceLabel.SetVisible(true);
				priceLabel.SetText(data.showprice);
			}

			// The second element of itemid is shown after an "x". For example, itemid {1001, 5}
			// displays "x5".
			numLabel.SetText("x"+data.itemid[1]);
			itemIcon.SetTexturePath(data.icon);
		}

		private bool OnPayItemClick(IXUIButton btn)
		{
			int id = (int)btn.ID;
			// This bounds check stops a stale button ID from indexing past the table if PayTable
			// has fewer rows than when the list was built.
			if (id< doc.PayTable.Table.Length)
			{
				var data = doc.PayTable.Table[id];
				XRechargeDocument rechargeDoc = XDocuments.GetSpecificDocument<XRechargeDocument>(XRechargeDocument.uuID);
				// The row's price is truncated to an int before it is passed to the SDK call,
				// together with the row's paramid.
				rechargeDoc.SDKRecharge((int)data.price, data.paramid, TALNEVEX.PayParamType.PAY_PARAM_LIST);
			}
			return true;
		}
	}
}
