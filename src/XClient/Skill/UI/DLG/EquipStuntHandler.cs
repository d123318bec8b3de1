/*
 * Runs the equipment stunt panel. It reads the selected equipment uid and the selected stone from
 * the shared XEquipStuntDoc, then draws the equipment, its current stunt attributes and the stone
 * and currency cost. When the confirm button's checks pass, it sends a Remould request. Init
 * registers this handler with the doc and creates four child handlers: bag, preview, active and
 * result. RefreshData and FillContent form the main redraw path. FillChangeTuple records any
 * shortfall in m_lackCurrencyId, and OnClickEquipStunt reads it, so a redraw must happen after
 * each selection change. On hide, the item system dialog's equip list selection and click hook are
 * reset.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using UILib;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;
using XMainClient;
namespace XMainClient
{
	public class XEquipStuntHandler : DlgHandlerBase
	{
		protected override string FileName
		{
			get
			{
				return "ItemNew/StuntFrame";
			}
		}

		protected override void Init()
		{
			base.Init();
			this.m_doc = XEquipStuntDoc.Doc;
			// Gives the shared doc a reference back to this handler.
			this.m_doc.Handler = this;
			Transform bg = base.PanelObject.transform.Find("Bg");
			this.m_parent = bg.Find("Parent");
			this.m_closedBtn = bg.Find("Close").GetComponent<IXUIButton>();
			this.m_helpBtn = bg.Find("Help").GetComponent<IXUIButton>();
			this.m_activeStuntBtn = bg.Find("BtnActivation").GetComponent<IXUISprite>();
			this.m_reforgeStuntBtn = bg.Find("BtnOK").GetComponent<IXUIButton>();
			this.m_selectSpr = bg.Find("SelectFrame/Select").GetComponent<IXUISprite>();
			this.m_previewSpr = bg.Find("Preview").GetComponent<IXUISprite>();
			this.m_needCurrencyLab = bg.Find("Cost").GetComponent<IXUILabel>();
			this.m_needCurrencySpr = bg.Find("Cost/Icon").GetComponent<IXUISprite>();
			this.m_tips1Lab = bg.Find("Enchant/NoBeforeAttr").GetComponent<IXUILabel>();
			this.m_tips2Lab = bg.Find("AttrTip/T2").GetComponent<IXUILabel>();
			this.m_equipItemSpr = bg.Find("EquipItem/Icon").GetComponent<IXUISprite>();
			this.m_selectLabGo = bg.Find("SelectFrame/T").gameObject;
			this.m_equipItem = bg.Find("EquipItem").gameObject;
			this.m_materialItem = bg.Find("MaterialItem").gameObject;
			Transform stuntList = bg.Find("Enchant/StuntList");
			this.m_poolParent = stuntList.gameObject;
			// Attribute rows are clones of the Tpl child under StuntList, and FillAttr reuses them
			// on every redraw.
			this.m_attrTplPool.SetupPool(stuntList.gameObject, stuntList.Find("Tpl").gameObject, 3U, false);
			// The bag, active and result handlers are built under Parent, while the preview
			// handler uses the separate AttrPanel object.
			EnsureCreate<XEquipStuntBagHandler>(ref this.m_bagHandler, this.m_parent, false, this);
			EnsureCreate<XEquipStuntPreviewHandler>(ref this.m_previewHandler, bg.Find("AttrPanel").gameObject, this, false);
			EnsureCreate<XEquipStuntActiveHandler>(ref this.m_activeHandler, this.m_parent, false, this);
			EnsureCreate<XEquipStuntResultHandler>(ref this.m_resultHandler, this.m_parent, false, this);
			// The first tip goes through ReplaceReturn before it is shown; the second is set as
			// read from the string table.
			this.m_tips1Lab.SetText(XSingleton<UiUtility>.singleton.ReplaceReturn(XSingleton<XStringTable>.singleton.GetString("EquipStuntTips1")));
			this.m_tips2Lab.SetText(XSingleton<XStringTable>.singleton.GetString("EquipStuntTips2"));
		}

		public override void RegisterEvent()
		{
			base.RegisterEvent();
			this.m_closedBtn.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnCloseClicked));
			this.m_helpBtn.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnHelpClicked));
			this.m_activeStuntBtn.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnClickActive));
			this.m_reforgeStuntBtn.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnClickEquipStunt));
			this.m_equipItemSpr.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnSelectedItemClicked));
			this.m_previewSpr.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnClickPreviewtSpr));
			this.m_selectSpr.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnClickSelectSpr));
		}

		protected override void OnShow()
		{
			base.OnShow();
			this.RefreshData();
		}

		protected override void OnHide()
		{
			base.OnHide();
			// Undoes what this panel changed in the item system dialog: it clears the equip list
			// selection by passing uid 0 and removes the click hook installed by RefreshData.
			DlgBase<ItemSystemDlg, TabDlgBehaviour>.singleton.OnPopHandlerSetVisible(false, null);
			DlgBase<ItemSystemDlg, TabDlgBehaviour>.singleton.StackRefresh();
			if (DlgBase<ItemSystemDlg, TabDlgBehaviour>.singleton._equipHandler != null)
			{
				DlgBase<ItemSystemDlg, TabDlgBehaviour>.singleton._equipHandler.SelectEquip(0UL);
				DlgBase<ItemSystemDlg, TabDlgBehaviour>.singleton._equipHandler.RegisterItemClickEvents(null);
			}
		}

		public override void OnUnload()
		{
			base.OnUnload();
			EnsureUnload<XEquipStuntBagHandler>(ref this.m_bagHandler);
			EnsureUnload<XEquipStuntPreviewHandler>(ref this.m_previewHandler);
			EnsureUnload<XEquipStuntResultHandler>(ref this.m_resultHandler);
			EnsureUnload<XEquipStuntActiveHandler>(ref this.m_activeHandler);
		}

		public override void RefreshData()
		{
			base.RefreshData();
			XItem itemByUID = XBagDocument.BagDoc.GetItemByUID(this.m_doc.SelectEquipUid);
			// The equip list click is hooked only when the selected uid resolves to an equipment
			// item and the equip list is visible. A click there then reselects through
			// OnEquipClicked.
			if (itemByUID != null && DlgBase<ItemSystemDlg, TabDlgBehaviour>.singleton._equipHandler != null && DlgBase<ItemSystemDlg, TabDlgBehaviour>.singleton._equipHandler.IsVisible() && itemByUID.Type == ItemType.EQUIP)
			{
				DlgBase<ItemSystemDlg, TabDlgBehaviour>.singleton._equipHandler.RegisterItemClickEvents(new SpriteClickEventHandler(this.OnEquipClicked));
			}
			this.FillContent();
		}

		public override void StackRefresh()
		{
			// Redraws this panel before letting the base class refresh its stack.
			this.RefreshData();
			base.StackRefresh();
		}

		public void RefreshResultHandler()
		{
			// The result panel is refreshed in place if it is already open; otherwise it is only
			// made visible.
			if (this.m_resultHandler == null)
			{
				return;
			}
			if (this.m_resultHandler.IsVisible())
			{
				this.m_resultHandler.RefreshUI();
				return;
			}
			this.m_resultHandler.SetVisible(true);
		}

		public void RefreshActiveHandler()
		{
			if (this.m_activeHandler == null)
			{
				return;
			}
			if (this.m_activeHandler.IsVisible())
			{
				this.m_activeHandler.RefreshUI();
				return;
			}
			this.m_activeHandler.SetVisible(true);
		}

		public void RefreshUI()
		{
			this.FillContent();
		}

		private void FillContent()
		{
			XItem itemByUID = XBagDocument.BagDoc.GetItemByUID(this.m_doc.SelectEquipUid);
			// A missing or non-equipment selection returns without touching the widgets, so they
			// keep their previous contents.
			if (itemByUID == null || itemByUID.Type != ItemType.EQUIP)
			{
				return;
			}
			this.FillEquipItem(itemByUID);
			this.FillAttr(itemByUID as XEquipItem);
			this.FillChangeTuple();
		}

		private void FillEquipItem(XItem item)
		{
			XSingleton<XItemDrawerMgr>.singleton.DrawItem(this.m_equipItem, item);
			this.m_equipItem.transform.Find("Icon").GetComponent<IXUISprite>().ID = this.m_doc.SelectEquipUid;
		}

		private void FillAttr(XEquipItem equip)
		{
			// All rows go back to the pool first, so the number shown always matches the current
			// tuple count.
			this.m_attrTplPool.ReturnAll(false);
			// With no stunt tuples, the list is hidden and the first tip shows instead.
			if (equip.stuntInfo.Tuples.Count == 0)
			{
				this.m_poolParent.gameObject.SetActive(false);
				this.m_tips1Lab.SetVisible(true);
				return;
			}
			this.m_tips1Lab.SetVisible(false);
			this.m_poolParent.gameObject.SetActive(true);
			for (int i = 0; i < equip.stuntInfo.Tuples.Count; i++)
			{
				GameObject gameObject = this.m_attrTplPool.FetchGameObject(false);
				// Rows stack downward from the template position; for example, i = 2 sits 2 ×
				// TplHeight below TplPos.
				gameObject.transform.localPosition = this.m_attrTplPool.TplPos + new Vector3(0f, -(float)this.m_attrTplPool.TplHeight * i);
				XEquipStuntTuple xequipStuntTuple = equip.stuntInfo.Tuples[i];
				IXUILabel attrLabel = gameObject.transform.Find("BeforeAttr").GetComponent<IXUILabel>();
				// Each tuple's name comes from the buff table by id and level; an unknown buff
				// leaves the row blank.
				BuffTable.RowData buffData = XSingleton<XBuffTemplateManager>.singleton.GetBuffData((int)xequipStuntTuple.BuffId, (int)xequipStuntTuple.BuffLevel);
				if (buffData != null)
				{
					attrLabel.SetText(buffData.BuffName);
				}
				else
				{
					attrLabel.SetText(string.Empty);
				}
				// Only the row whose index equals ActiveIndex shows its marker sprite.
				gameObject.transform.Find("Sprite").gameObject.SetActive(equip.stuntInfo.ActiveIndex == i);
			}
		}

		private void FillChangeTuple()
		{
			XItem selectItem = this.m_doc.GetSelectItem();
			XSingleton<XItemDrawerMgr>.singleton.DrawItem(this.m_materialItem, selectItem);
			(this.m_equipItem.transform.Find("Icon").GetComponent("XUISprite") as IXUISprite).ID = this.m_doc.SelectEquipUid;
			// The "select" hint shows only while no stone is chosen.
			this.m_selectLabGo.SetActive(selectItem == null);
			// Cleared on every redraw, so only shortfalls found in this pass block the confirm
			// button.
			this.m_lackCurrencyId = 0;
			if (selectItem != null && selectItem.itemConf != null)
			{
				EquipStunt.RowData equipStuntRow = this.m_doc.GetEquipStuntRow((uint)selectItem.itemID);
				if (equipStuntRow == null)
				{
					this.m_needCurrencyLab.SetVisible(false);
				}
				else
				{
					this.m_needCurrencyLab.SetVisible(true);
					// NeedCurrency holds the currency item id in slot 0 and the amount in slot 1.
					// For example, if 500 is needed and the bag holds 300, the cost shows red and
					// that currency id is recorded as lacking.
					int currencyId = (int)equipStuntRow.NeedCurrency[0];
					uint needCount = equipStuntRow.NeedCurrency[1];
					ulong itemCount = XBagDocument.BagDoc.GetItemCount(currencyId);
					if ((ulong)needCount > itemCount)
					{
						this.m_lackCurrencyId = currencyId;
						this.m_needCurrencyLab.SetText(string.Format("[ff0000]{0}[-]", needCount));
					}
					else
					{
						this.m_needCurrencyLab.SetText(string.Format("[00ff00]{0}[-]", needCount));
					}
					ItemList.RowData itemConf = XBagDocument.GetItemConf(currencyId);
					if (itemConf != null)
					{
						this.m_needCurrencySpr.SetSprite(itemConf.ItemIcon1[0], itemConf.ItemAtlas1[0], false, false);
					}
				}
			}
			else
			{
				this.m_needCurrencyLab.SetVisible(false);
			}
			// Shows the stone count as "have/need". For example, holding 1 of 3 shows a red "1/3"
			// and records the stone's item id. This overwrites a currency shortfall found above,
			// so the stone is reported when both are short.
			if (selectItem != null)
			{
				EquipStunt.RowData stuntRow = this.m_doc.GetEquipStuntRow((uint)selectItem.itemID);
				IXUILabel countLabel = this.m_materialItem.transform.Find("Num").GetComponent<IXUILabel>();
				countLabel.SetVisible(true);
				if (stuntRow == null)
				{
					// With no EquipStunt row for the stone, the count label is left empty and no
					// shortfall is recorded.
					countLabel.SetText(string.Empty);
					return;
				}
				ulong itemCount = XBagDocument.BagDoc.GetItemCount(selectItem.itemID);
				uint needStontCount = stuntRow.NeedStontCount;
				if ((ulong)needStontCount > itemCount)
				{
					this.m_lackCurrencyId = selectItem.itemID;
					countLabel.SetText(string.Format("[ff0000]{0}[-]/{1}", itemCount, needStontCount));
					return;
				}
				countLabel.SetText(string.Format("[00ff00]{0}[-]/{1}", itemCount, needStontCount));
			}
		}

		private bool OnCloseClicked(IXUIButton btn)
		{
			this.SetVisible(false);
			return true;
		}

		private void OnClickActive(IXUISprite btn)
		{
			this.m_activeHandler.SetVisible(true);
		}

		/// <summary>
		/// Checks run in order: a stone is selected, the doc's IsCanStunt allows it, and the last
		/// redraw found no shortfall. Each failure shows a tip and returns false. On success it
		/// sends a Remould request with the equipment uid and the stone's item id.
		/// </summary>
		private bool OnClickEquipStunt(IXUIButton btn)
		{
			XItem selectItem = this.m_doc.GetSelectItem();
			if (selectItem == null)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("EquipStuntNoStuntStone"), "fece00");
				return false;
			}
			if (!this.m_doc.IsCanStunt())
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("EquipStuntHadThisAttr"), "fece00");
				return false;
			}
			if (this.m_lackCurrencyId != 0)
			{
				XSingleton<UiUtility>.singleton.LackItemTips(this.m_lackCurrencyId);
				return false;
			}
			this.m_doc.ReqEquipStunt(this.m_doc.SelectEquipUid, EquipStuntReqType.Remould, (uint)selectItem.itemID);
			return true;
		}

		private void OnSelectedItemClicked(IXUISprite iSp)
		{
			// FillEquipItem set this sprite's ID to the selected equipment uid, so the tooltip
			// shows that item.
			ulong uid = iSp.ID;
			XSingleton<UiUtility>.singleton.ShowTooltipDialog(XSingleton<XGame>.singleton.Doc.XBagDoc.GetItemByUID(uid), null, iSp, false, 0U, false);
		}

		private void OnEquipClicked(IXUISprite iSp)
		{
			this.m_doc.SelectEquip(iSp.ID);
		}

		private bool OnHelpClicked(IXUIButton button)
		{
			DlgBase<XCommonHelpTipView, XCommonHelpTipBehaviour>.singleton.ShowHelp(XSysDefine.XSys_Equip_Stunt);
			return true;
		}

		private void OnClickSelectSpr(IXUISprite spr)
		{
			this.m_bagHandler.SetVisible(true);
		}

		private void OnClickPreviewtSpr(IXUISprite spr)
		{
			// A stone item id of zero or less means no stone is selected yet.
			if (this.m_doc.SelectItemId <= 0)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(XSingleton<XStringTable>.singleton.GetString("EquipStuntNoStuntStone"), "fece00");
				return;
			}
			this.m_previewHandler.SetVisible(true);
		}

		private XUIPool m_attrTplPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

		private XEquipStuntDoc m_doc;

		private XEquipStuntPreviewHandler m_previewHandler;

		private XEquipStuntBagHandler m_bagHandler;

		private XEquipStuntResultHandler m_resultHandler;

		private XEquipStuntActiveHandler m_activeHandler;

		private Transform m_parent;

		private IXUIButton m_helpBtn;

		private IXUIButton m_closedBtn;

		private IXUISprite m_activeStuntBtn;

		private IXUIButton m_reforgeStuntBtn;

		private IXUILabel m_needCurrencyLab;

		private IXUILabel m_tips1Lab;

		private IXUILabel m_tips2Lab;

		private IXUISprite m_selectSpr;

		private IXUISprite m_previewSpr;

		private IXUISprite m_needCurrencySpr;

		private IXUISprite m_equipItemSpr;

		private GameObject m_equipItem;

		private GameObject m_materialItem;

		private GameObject m_poolParent;

		private GameObject m_selectLabGo;

		/// <summary>
		/// Item id of the last short resource found by FillChangeTuple, either currency or stone; 0
		/// means nothing is short.
		/// </summary>
		private int m_lackCurrencyId;
	}
}
