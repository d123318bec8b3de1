/*
 * A result panel for an equipment stunt operation. It finds the document's selected equipment in
 * the bag, draws its icon and lists each stunt tuple's buff name, marking the one that matches the
 * document's new stunt type. It also shows what one more remould costs. FillContent runs on show
 * and through RefreshUI, and FillBottom leaves any shortfall in m_lackCurrencyId. The continue
 * button reads that field and either shows a lack-item tip or sends a Remould request.
 */
using System;
using UnityEngine;
using UILib;
using XUtliPoolLib;

namespace XMainClient
{
	internal class XEquipStuntResultHandler : DlgHandlerBase
	{
		protected override string FileName
		{
			get
			{
				return "ItemNew/StuntResultPanel";
			}
		}

		protected override void Init()
		{
			base.Init();

			m_doc = XEquipStuntDoc.Doc;

			Transform t = this.PanelObject.transform;
			m_equipItemGo = t.Find("Top/EquipItem").gameObject;
			m_closedSpr = t.Find("Close").GetComponent<IXUISprite>();
			m_tips1Lab = t.Find("Tip1").GetComponent<IXUILabel>();
			m_tips2Lab = t.Find("Tip2").GetComponent<IXUILabel>();
			m_continueBtn = t.Find("Bottom/BtnOK").GetComponent<IXUIButton>();
			m_accessSpr = t.Find("Bottom/BtnGet").GetComponent<IXUISprite>();
			m_costLab = t.Find("Bottom/Cost").GetComponent<IXUILabel>();
			m_costIconSpr = t.Find("Bottom/Cost/Icon").GetComponent<IXUISprite>();
			m_stoneLab = t.Find("Bottom/CostStone").GetComponent<IXUILabel>();
			m_stoneIconSpr = t.Find("Bottom/CostStone/Icon").GetComponent<IXUISprite>();

			t = PanelObject.transform.Find("Detail");
			// FillAttr fetches one row per stunt tuple from this pool, built from the Tpl child
			// under Detail.
			m_attrPool.SetupPool(t.gameObject, t.Find("Tpl").gameObject, 3U, false);

			m_tips1Lab.SetText(XSingleton<XStringTable>.singleton.GetString("EquipStyuntTips1"));
			m_tips2Lab.SetText(XSingleton<XStringTable>.singleton.GetString("EquipStyuntTips2"));
		}

		public override void RegisterEvent()
		{
			base.RegisterEvent();

			m_closedSpr.RegisterSpriteClickEventHandler(OnClickClosed);
			m_accessSpr.RegisterSpriteClickEventHandler(OnGetItemAccess);
			m_continueBtn.RegisterClickEventHandler(OnClickEquipStunt);
		}

		protected override void OnShow()
		{
			base.OnShow();
			FillContent();
		}

		protected override void OnHide()
		{
			base.OnHide();

			// Pooled rows go back on hide, so the next FillAttr starts from an empty list.
			if (m_attrPool != null) m_attrPool.ReturnAll(false);
		}

		public override void OnUnload()
		{
			base.OnUnload();

			if (m_attrPool != null) m_attrPool.ReturnAll(false);
		}

		public override void RefreshData()
		{
			base.RefreshData();
		}

		public override void StackRefresh()
		{
			base.StackRefresh();
		}

		public void RefreshUI()
		{
			FillContent();
		}

		private void FillContent()
		{
			XItem item = XBagDocument.BagDoc.GetItemByUID(m_doc.SelectEquipUid);
			// A missing or non-equipment item leaves whatever the panel showed before.
			if (item == null || item.Type != ItemType.EQUIP) return;

			XEquipItem equip = item as XEquipItem;

			XSingleton<XItemDrawerMgr>.singleton.DrawItem(m_equipItemGo, item);
			IXUISprite sprite = m_equipItemGo.transform.Find("Icon").GetComponent<IXUISprite>();
			// The icon carries the item uid so OnSelectedItemClicked can look the item up again
			// for its tooltip.
			sprite.ID = item.uid;
			sprite.RegisterSpriteClickEventHandler(OnSelectedItemClicked);

			FillAttr(equip);
			FillBottom(equip);
		}

		private void FillAttr(XEquipItem equip)
		{
			if (m_attrPool != null) m_attrPool.ReturnAll(false);

			// If no tuple has NewStuntType, both stay 0, and the New marker lights only for a
			// tuple with buff id 0 and level 0. If several match, the last one wins.
			uint newBuffId = 0;
			uint newLv = 0;
			for (int i = 0; i < equip.stuntInfo.Tuples.Count; i++)
			{
				XEquipStuntTuple tuple = equip.stuntInfo.Tuples[i];
				if (tuple.Type == m_doc.NewStuntType)
				{
					newBuffId = tuple.BuffId;
					newLv = tuple.BuffLevel;
				}
			}

			for (int i = 0; i < equip.stuntInfo.Tuples.Count; i++)
			{
				XEquipStuntTuple tuple = equip.stuntInfo.Tuples[i];
				GameObject attrGo = m_attrPool.FetchGameObject(false);

				attrGo.transform.localScale = Vector3.one;
				// Rows stack downward from the template position. With a TplHeight of 40, row 2
				// sits 80 units below TplPos.
				attrGo.transform.localPosition = new Vector3(0f, -m_attrPool.TplHeight * i, 0f) + m_attrPool.TplPos;

				IXUILabel lab = attrGo.transform.Find("AttrAfter").GetComponent<IXUILabel>();
				BuffTable.RowData rowData = XSingleton<XBuffTemplateManager>.singleton.GetBuffData((int)tuple.BuffId, (int)tuple.BuffLevel);
				if (rowData != null) lab.SetText(rowData.BuffName);
				else lab.SetText(string.Empty);

				// The marker is matched on buff id and level, not type, so any tuple with the same
				// buff and level is marked too.
				attrGo.transform.Find("New").gameObject.SetActive(newBuffId == tuple.BuffId && newLv == tuple.BuffLevel);
			}
		}

		private void FillBottom(XEquipItem equip)
		{
			// Cleared first so a shortfall from an earlier fill does not block the button after
			// the player has restocked.
			m_lackCurrencyId = 0;

			XItem resetItem = m_doc.GetSelectItem();
			// Having no reset item at all counts as lacking SelectItemId.
			if (resetItem == null) m_lackCurrencyId = m_doc.SelectItemId;
			if (resetItem == null || resetItem.itemConf == null) return;

			EquipStunt.RowData rowData = m_doc.GetEquipStuntRow((uint)resetItem.itemID);
			if (rowData != null)
			{
				// Element 0 of NeedCurrency is used as the currency item id and element 1 as the
				// amount.
				int currencyId = (int)rowData.NeedCurrency[0];
				uint needCount = rowData.NeedCurrency[1];
				ulong haveCount = XBagDocument.BagDoc.GetItemCount(currencyId);

				if (needCount > haveCount)
				{
					m_lackCurrencyId = currencyId;
					m_costLab.SetText(string.Format("[ff0000]{0}[-]", needCount));
				}
				else m_costLab.SetText(string.Format("[00ff00]{0}[-]", needCount));

				ItemList.RowData item = XBagDocument.GetItemConf(currencyId);
				if (item != null)
				{
					m_costIconSpr.SetSprite(item.ItemIcon1[0], item.ItemAtlas1[0]);
				}

				// This check runs after the currency check, so when both are short,
				// m_lackCurrencyId ends up as the stone's item id.
				needCount = rowData.NeedStontCount;
				haveCount = XBagDocument.BagDoc.GetItemCount(resetItem.itemID);

				if (needCount > haveCount)
				{
					m_lackCurrencyId = resetItem.itemID;
					// The label shows have over need, for example a red 2 followed by /5.
					m_stoneLab.SetText(string.Format("[ff0000]{0}[-]/{1}", haveCount, needCount));
				}
				else m_stoneLab.SetText(string.Format("[00ff00]{0}[-]/{1}", haveCount, needCount));

				m_stoneIconSpr.SetSprite(resetItem.itemConf.ItemIcon[0], resetItem.itemConf.ItemAtlas[0]);
				// OnGetItemAccess reads this ID to open the access view for the selected reset
				// item.
				m_accessSpr.ID = (ulong)m_doc.SelectItemId;
			}
			else
			{
				m_costLab.SetText(string.Empty);
				m_stoneLab.SetText(string.Empty);
			}
		}

		void OnClickClosed(IXUISprite spr)
		{
			this.SetVisible(false);
			// The document refreshes its stunt handler once this panel is hidden.
			m_doc.RefreshStuntHandler();
		}

		void OnSelectedItemClicked(IXUISprite iSp)
		{
			ulong uid = iSp.ID;
			XSingleton<UI.UiUtility>.singleton.ShowTooltipDialog(XSingleton<XGame>.singleton.Doc.XBagDoc.GetItemByUID(uid), null, iSp);
		}

		bool OnClickEquipStunt(IXUIButton btn)
		{
			XItem resetItem = m_doc.GetSelectItem();

			// Any shortfall found by the last FillBottom stops the request here. resetItem is only
			// dereferenced after this check.
			if (m_lackCurrencyId != 0)
			{
				XSingleton<UI.UiUtility>.singleton.LackItemTips(m_lackCurrencyId);
				return false;
			}

			// Sends a Remould request for the selected equipment, using the reset item's id.
			m_doc.ReqEquipStunt(m_doc.SelectEquipUid, EquipStuntReqType.Remould, (uint)resetItem.itemID);
			return true;
		}

		void OnGetItemAccess(IXUISprite iSp)
		{
			int itemId = (int)iSp.ID;
			XSingleton<UI.UiUtility>.singleton.ShowItemAccess(itemId);
		}

		IXUISprite m_closedSpr;
		IXUISprite m_accessSpr;
		IXUIButton m_continueBtn;
		IXUILabel m_tips1Lab;
		IXUILabel m_tips2Lab;

		IXUILabel m_costLab;
		IXUISprite m_costIconSpr;
		IXUILabel m_stoneLab;
		IXUISprite m_stoneIconSpr;

		GameObject m_equipItemGo;
		XEquipStuntDoc m_doc;
		XUIPool m_attrPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);
		/// <summary>
		/// Item id of whichever requirement was short in the last FillBottom, or 0 when nothing was
		/// short.
		/// </summary>
		int m_lackCurrencyId;
	}
}
