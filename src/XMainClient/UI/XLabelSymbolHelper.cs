using XUtliPoolLib;

namespace XMainClient
{
	// Text with inline icons for a label symbol: an item's small icon is written "[sp=atlas|sprite]".
	public static class XLabelSymbolHelper
	{
		public static string FormatSmallIcon(int itemID)
		{
			ItemList.RowData conf = XBagDocument.GetItemConf(itemID);
			if (conf == null || conf.ItemIcon1 == null || conf.ItemIcon1.Length == 0)
			{
				return string.Empty;
			}
			string atlas = conf.ItemAtlas1 != null && conf.ItemAtlas1.Length > 0 ? conf.ItemAtlas1[0] : string.Empty;
			return "[sp=" + atlas + "|" + conf.ItemIcon1[0] + "]";
		}

		// A cost: the currency's icon and the count.
		public static string FormatCostWithIcon(int count, ItemEnum type)
		{
			return FormatSmallIcon((int)type) + count;
		}

		public static string FormatCostWithIconBlank(int count, ItemEnum type)
		{
			return FormatSmallIcon((int)type) + " " + count;
		}
	}

	// Text with a link a label's click reports: "[url=param]text[/url]".
	public static class XStringFormatHelper
	{
		public static string FormatUI(string text, ulong param)
		{
			return "[url=" + param + "]" + text + "[/url]";
		}
	}
}
