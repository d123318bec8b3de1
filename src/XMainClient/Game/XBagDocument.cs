using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	// The player's items: the bag, the equips and artifacts worn, the virtual items (currencies);
	// and the item, equip and drop tables.
	public class XBagDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XBagDocument");

		public static XTableAsyncLoader AsyncLoader = new XTableAsyncLoader();

		private static ItemList _itemTable = new ItemList();

		private static DropList _dropTable = new DropList();

		private static EquipList _equipTable = new EquipList();

		private const int EquipPosCount = 10;

		private const int ArtifactPosCount = 4;

		private readonly List<XItem> _itemBag = new List<XItem>();

		public XBodyBag EquipBag = new XBodyBag(EquipPosCount);

		public XBodyBag ArtifactBag = new XBodyBag(ArtifactPosCount);

		private readonly Dictionary<int, ulong> _virtualItems = new Dictionary<int, ulong>();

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
			AsyncLoader.AddTask("Table/EquipList", _equipTable, false);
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

		public static EquipList.RowData GetEquipConf(int itemID)
		{
			for (int i = 0; i < _equipTable.Table.Length; i++)
			{
				if (_equipTable.Table[i].ItemID == itemID)
				{
					return _equipTable.Table[i];
				}
			}
			return null;
		}

		// The small icon of the item and its atlas, as the profession sees it (the default when the
		// row has none for it); false when the item is not in the table.
		public static bool GetItemSmallIconAndAtlas(int itemID, out string icon, out string atlas, uint profession = 0u)
		{
			icon = string.Empty;
			atlas = string.Empty;
			ItemList.RowData conf = GetItemConf(itemID);
			if (conf == null)
			{
				return false;
			}
			icon = ForProfession(conf.ItemIcon1, profession);
			atlas = ForProfession(conf.ItemAtlas1, profession);
			return true;
		}

		private static string ForProfession(string[] values, uint profession)
		{
			if (values == null || values.Length == 0)
			{
				return string.Empty;
			}
			return profession < values.Length ? values[profession] : values[0];
		}

		// An item to show: one of the item, in no one's bag. An equip is an XEquipItem.
		public static XItem MakeXItem(int itemID, bool bBinding = false)
		{
			ItemList.RowData conf = GetItemConf(itemID);
			XItem item = conf != null && conf.ItemType == (int)ItemType.EQUIP ? new XEquipItem() : new XItem();
			item.itemID = itemID;
			item.itemCount = 1;
			item.itemConf = conf;
			return item;
		}

		// The items of each drop, added to the list; false when a drop is not in the table.
		public static bool TryGetDropConf(uint[] dropIDs, ref List<DropList.RowData> items)
		{
			return GetDrops(dropIDs, 0u, ref items);
		}

		// The same, only the rows for the player's level.
		public static bool TryGetDropConfLimitByLevel(uint[] dropIDs, ref List<DropList.RowData> items)
		{
			return GetDrops(dropIDs, XSingleton<XAttributeMgr>.singleton.XPlayerData.Level, ref items);
		}

		private static bool GetDrops(uint[] dropIDs, uint level, ref List<DropList.RowData> items)
		{
			bool found = true;
			for (int i = 0; i < dropIDs.Length; i++)
			{
				bool any = false;
				for (int j = 0; j < _dropTable.Table.Length; j++)
				{
					DropList.RowData row = _dropTable.Table[j];
					if (row.DropID != dropIDs[i])
					{
						continue;
					}
					any = true;
					if (level == 0u || row.LevelRange == null || row.LevelRange.Length < 2 || (row.LevelRange[0] <= level && level <= row.LevelRange[1]))
					{
						items.Add(row);
					}
				}
				found &= any;
			}
			return found;
		}

		// How many of the item the player has: a virtual item's count, or the bag's stacks added up.
		public ulong GetItemCount(int itemID)
		{
			if (itemID < (int)ItemEnum.VIRTUAL_ITEM_MAX)
			{
				ulong count;
				_virtualItems.TryGetValue(itemID, out count);
				return count;
			}
			ulong total = 0UL;
			for (int i = 0; i < _itemBag.Count; i++)
			{
				if (_itemBag[i].itemID == itemID)
				{
					total += (ulong)_itemBag[i].itemCount;
				}
			}
			return total;
		}

		// An item of the bag or of the body by its uid; null when the player has none.
		public XItem GetItemByUID(ulong uid)
		{
			if (uid == 0UL)
			{
				return null;
			}
			for (int i = 0; i < _itemBag.Count; i++)
			{
				if (_itemBag[i].uid == uid)
				{
					return _itemBag[i];
				}
			}
			XItem item = FindByUID(EquipBag, uid);
			return item != null ? item : FindByUID(ArtifactBag, uid);
		}

		private static XItem FindByUID(XBodyBag bag, ulong uid)
		{
			for (int i = 0; i < bag.Length; i++)
			{
				if (bag[i] != null && bag[i].uid == uid)
				{
					return bag[i];
				}
			}
			return null;
		}

		// The bag's stacks of the item; false when there are none.
		public bool GetItemByItemId(int itemID, out List<XItem> items)
		{
			items = new List<XItem>();
			for (int i = 0; i < _itemBag.Count; i++)
			{
				if (_itemBag[i].itemID == itemID)
				{
					items.Add(_itemBag[i]);
				}
			}
			return items.Count > 0;
		}

		// Adds to the list the bag's items of the types whose bits (1 << ItemType) the mask holds.
		public void GetItemsByType(ulong typeMask, ref List<XItem> items)
		{
			for (int i = 0; i < _itemBag.Count; i++)
			{
				if ((typeMask & (1UL << (int)_itemBag[i].Type)) != 0UL)
				{
					items.Add(_itemBag[i]);
				}
			}
		}

		// The server's changes to the player's items: new stacks, counts, stacks gone, what is worn,
		// and the virtual items. Each tells the documents, as the item events do in the game.
		public void AddItems(List<XItem> items)
		{
			for (int i = 0; i < items.Count; i++)
			{
				if (items[i].itemConf == null)
				{
					items[i].itemConf = GetItemConf(items[i].itemID);
				}
				_itemBag.Add(items[i]);
			}
			XAddItemEventArgs args = new XAddItemEventArgs();
			args.items.AddRange(items);
			Fire(args);
			FireEvent(XEventDefine.XEvent_ItemChangeFinished);
		}

		public void UpdateItemCount(ulong uid, int count)
		{
			XItem item = GetItemByUID(uid);
			if (item == null)
			{
				return;
			}
			if (count <= 0)
			{
				RemoveItems(new List<ulong> { uid });
				return;
			}
			item.itemCount = count;
			FireEvent(XEventDefine.XEvent_ItemNumChanged);
			FireEvent(XEventDefine.XEvent_ItemChangeFinished);
		}

		public void RemoveItems(List<ulong> uids)
		{
			_itemBag.RemoveAll(item => uids.Contains(item.uid));
			FireEvent(XEventDefine.XEvent_RemoveItem);
			FireEvent(XEventDefine.XEvent_ItemChangeFinished);
		}

		public void SetEquip(int pos, XItem item)
		{
			SetBodyItem(EquipBag, pos, item);
		}

		public void SetArtifact(int pos, XItem item)
		{
			SetBodyItem(ArtifactBag, pos, item);
		}

		private void SetBodyItem(XBodyBag bag, int pos, XItem item)
		{
			if (item != null && item.itemConf == null)
			{
				item.itemConf = GetItemConf(item.itemID);
			}
			bag[pos] = item;
			FireEvent(XEventDefine.XEvent_ItemChangeFinished);
		}

		public void SetVirtualItem(int itemID, ulong count)
		{
			_virtualItems[itemID] = count;
			FireEvent(XEventDefine.XEvent_ItemNumChanged);
			FireEvent(XEventDefine.XEvent_ItemChangeFinished);
		}

		private void FireEvent(XEventDefine define)
		{
			XEventArgs args = new XEventArgs();
			args.ArgsDefine = define;
			Fire(args);
		}

		private void Fire(XEventArgs args)
		{
			args.Firer = Host;
			XSingleton<XEventMgr>.singleton.FireEvent(args);
		}
	}
}
