using UILib;
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient
{
	// How the next item is drawn: bShowMask greys it out (a "Mask" over it). Each draw uses it once.
	public class XItemDrawerParam
	{
		public bool bShowMask;

		public void Reset()
		{
			bShowMask = false;
		}
	}

	// Draws an item into an item template: its icon, quality frame and count.
	public class XItemDrawer
	{
		public void DrawItem(GameObject go, int itemID, int count = 0, bool showCount = false)
		{
			DrawItem(go, XBagDocument.GetItemConf(itemID), count, showCount);
		}

		public void DrawItem(GameObject go, ItemList.RowData conf, int count = 0, bool showCount = false)
		{
			IXUISprite icon = go.transform.Find("Icon").GetComponent<IXUISprite>();
			icon.SetSprite(conf != null ? First(conf.ItemIcon) : string.Empty, conf != null ? First(conf.ItemAtlas) : null);
			IXUISprite quality = go.transform.Find("Quality").GetComponent<IXUISprite>();
			quality.SetSprite(conf != null ? "kuang_dj_" + conf.ItemQuality : string.Empty);
			IXUILabel num = go.transform.Find("Num").GetComponent<IXUILabel>();
			num.SetText(conf != null && (count > 1 || showCount) ? count.ToString() : string.Empty);
			go.transform.Find("Mask").gameObject.SetActive(XItemDrawerMgr.Param.bShowMask);
			XItemDrawerMgr.Param.Reset();
		}

		// The default (first) of a row's per-profession values; empty when the row has none.
		private static string First(string[] values)
		{
			return values != null && values.Length > 0 ? values[0] : string.Empty;
		}

		// An empty slot.
		public void DrawItem(GameObject go)
		{
			DrawItem(go, (ItemList.RowData)null, 0, false);
		}
	}

	public class XItemDrawerMgr : XSingleton<XItemDrawerMgr>
	{
		public static XItemDrawerParam Param = new XItemDrawerParam();

		public XItemDrawer normalItemDrawer = new XItemDrawer();

		// An item the player has (or one made to show), with its count.
		public void DrawItem(GameObject go, XItem item)
		{
			if (item == null)
			{
				normalItemDrawer.DrawItem(go);
				return;
			}
			normalItemDrawer.DrawItem(go, item.itemConf != null ? item.itemConf : XBagDocument.GetItemConf(item.itemID), item.itemCount, false);
		}
	}
}
