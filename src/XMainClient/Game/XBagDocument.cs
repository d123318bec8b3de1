using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	// The player's items, and the item and drop tables.
	public class XBagDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XBagDocument");

		public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

		private static ItemList _itemTable = new ItemList();

		private static DropList _dropTable = new DropList();

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public static XBagDocument BagDoc
		{
			get
			{
				return XDocuments.GetSpecificDocument<XBagDocument>(uuID);
			}
		}

		public static void Execute(OnLoadedCallback callback = null)
		{
			AsyncLoader.AddTask("Table/ItemList", _itemTable, false);
			AsyncLoader.AddTask("Table/DropList", _dropTable, false);
			AsyncLoader.Execute(callback);
		}

		public static ItemList.RowData GetItemConf(int itemID)
		{
			for (int i = 0; i < _itemTable.Table.Length; i++)
			{
				if (_itemTable.Table[i].ItemID == itemID)
				{
					return _itemTable.Table[i];
				}
			}
			return null;
		}

		// The items of each drop, added to the list; false when a drop is not in the table.
		public static bool TryGetDropConf(uint[] dropIDs, ref List<DropList.RowData> items)
		{
			bool found = true;
			for (int i = 0; i < dropIDs.Length; i++)
			{
				bool any = false;
				for (int j = 0; j < _dropTable.Table.Length; j++)
				{
					if (_dropTable.Table[j].DropID == dropIDs[i])
					{
						items.Add(_dropTable.Table[j]);
						any = true;
					}
				}
				found &= any;
			}
			return found;
		}
	}
}
