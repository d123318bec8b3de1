using UILib;
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient
{
	// Draws an item into an item template: its icon, quality frame and count.
	public class XItemDrawer
	{
		public void DrawItem(GameObject go, int itemID, int count = 0, bool showCount = false)
		{
			ItemList.RowData conf = XBagDocument.GetItemConf(itemID);
			IXUISprite icon = go.transform.Find("Icon").GetComponent<IXUISprite>();
			icon.SetSprite(conf != null ? conf.ItemIcon : string.Empty);
			IXUISprite quality = go.transform.Find("Quality").GetComponent<IXUISprite>();
			quality.SetSprite(conf != null ? "kuang_dj_" + conf.ItemQuality : string.Empty);
			IXUILabel num = go.transform.Find("Num").GetComponent<IXUILabel>();
			num.SetText(count > 1 || showCount ? count.ToString() : string.Empty);
		}
	}

	public class XItemDrawerMgr : XSingleton<XItemDrawerMgr>
	{
		public XItemDrawer normalItemDrawer = new XItemDrawer();
	}
}
