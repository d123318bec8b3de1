/*
 * Each call to ShowHandleItemList shows the window and redraws its items anew; the close button,
 * hooked up once in Init, only hides it.
 */
using System;
using System.Collections.Generic;
using UILib;
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient.UI
{
	// A window of items (what a gacha can give), each in the quality frame that the caller gives it.
	public class ItemListHandler : DlgHandlerBase
	{
		private XUIPool _itemPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

		private IXUISprite _close;

		protected override void Init()
		{
			Transform tpl = PanelObject.transform.Find("ItemList/ItemTpl");
			_itemPool.SetupPool(tpl.parent.gameObject, tpl.gameObject, 10u, false);
			_close = PanelObject.transform.Find("Close").GetComponent<IXUISprite>();
			_close.RegisterSpriteClickEventHandler(OnCloseClicked);
		}

		public void ShowHandleItemList(List<uint> itemIDs, Func<uint, uint> getQuality)
		{
			SetVisible(true);
			// All entries go back to the pool first, so items from an earlier call don't stay on.
			_itemPool.ReturnAll(false);
			for (int i = 0; i < itemIDs.Count; i++)
			{
				GameObject go = _itemPool.FetchGameObject(false);
				// The entries form one row from the template's place: item i sits i template
				// widths to the right, so i = 2 is two widths along.
				go.transform.localPosition = _itemPool.TplPos + Vector3.right * (_itemPool.TplWidth * i);
				XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(go, (int)itemIDs[i], 0, false);
				// The caller's quality number ends the frame sprite's name: quality 3 gives
				// "kuang_dj_3".
				go.transform.Find("Quality").GetComponent<IXUISprite>().SetSprite("kuang_dj_" + getQuality(itemIDs[i]));
				IXUISprite icon = go.transform.Find("Icon").GetComponent<IXUISprite>();
				icon.ID = itemIDs[i];
				icon.RegisterSpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick);
			}
		}

		private void OnCloseClicked(IXUISprite sprite)
		{
			SetVisible(false);
		}
	}
}
