/*
 * Popup listing the stunt attributes the selected stone can give. On show, it looks up the doc's
 * selected stone, reads its EquipStunt row and writes the buff names from UIShowStunts into one
 * label, one per line. It draws only in OnShow; RefreshData and StackRefresh add nothing to the
 * base behaviour. The close sprite hides it.
 */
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
	internal class XEquipStuntPreviewHandler : DlgHandlerBase
	{
		protected override void Init()
		{
			base.Init();
			this.m_doc = XEquipStuntDoc.Doc;
			this.m_closedSpr = base.PanelObject.transform.Find("Close").GetComponent<IXUISprite>();
			this.m_lab = base.PanelObject.transform.Find("Detail/AttrName").GetComponent<IXUILabel>();
		}

		public override void RegisterEvent()
		{
			base.RegisterEvent();
			this.m_closedSpr.RegisterSpriteClickEventHandler(new SpriteClickEventHandler(this.OnClickClosed));
		}

		protected override void OnShow()
		{
			base.OnShow();
			this.FillContent();
		}

		protected override void OnHide()
		{
			base.OnHide();
		}

		public override void OnUnload()
		{
			base.OnUnload();
		}

		public override void RefreshData()
		{
			base.RefreshData();
		}

		public override void StackRefresh()
		{
			base.StackRefresh();
		}

		private void FillContent()
		{
			XItem selectItem = this.m_doc.GetSelectItem();
			// Without a stone or a matching row it returns early, so the label keeps whatever text
			// it had.
			if (selectItem == null)
			{
				return;
			}
			EquipStunt.RowData equipStuntRow = this.m_doc.GetEquipStuntRow((uint)selectItem.itemID);
			if (equipStuntRow == null)
			{
				return;
			}
			StringBuilder stringBuilder = new StringBuilder();
			// Each UIShowStunts row gives a buff id in column 0 and a level in column 1. Buffs
			// missing from the table are skipped, and no newline follows the last row.
			for (int i = 0; i < equipStuntRow.UIShowStunts.Count; i++)
			{
				BuffTable.RowData buffData = XSingleton<XBuffTemplateManager>.singleton.GetBuffData((int)equipStuntRow.UIShowStunts[i, 0], (int)equipStuntRow.UIShowStunts[i, 1]);
				if (buffData != null)
				{
					if (i != equipStuntRow.UIShowStunts.Count - 1)
					{
						stringBuilder.Append(buffData.BuffName).Append("\n");
					}
					else
					{
						stringBuilder.Append(buffData.BuffName);
					}
				}
			}
			this.m_lab.SetText(stringBuilder.ToString());
		}

		private void OnClickClosed(IXUISprite spr)
		{
			this.SetVisible(false);
		}

		private XEquipStuntDoc m_doc;

		private IXUISprite m_closedSpr;

		private IXUILabel m_lab;
	}
}
