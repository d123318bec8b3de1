using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	// One stack of an item the player has (uid from the server), or one made to show (uid 0).
	public class XItem
	{
		public ulong uid;

		public int itemID;

		public int itemCount;

		public ItemList.RowData itemConf;

		public ItemType Type
		{
			get
			{
				return itemConf != null ? (ItemType)itemConf.ItemType : (ItemType)0;
			}
		}
	}

	// An equip: its base attributes, its random (authentic) attributes and its stunts.
	public class XEquipItem : XItem
	{
		public List<XItemChangeAttr> changeAttr = new List<XItemChangeAttr>();

		public XAuthenticInfo authenticInfo;

		public XEquipStuntInfo stuntInfo;

		public XEquipItem()
		{
			authenticInfo.Init();
			stuntInfo.Init();
		}
	}

	// An equip's random attributes, and the power point they give.
	public struct XAuthenticInfo
	{
		public List<XAuthenticTuple> RandAttr;

		public ulong PPT;

		public void Init()
		{
			if (RandAttr == null)
			{
				RandAttr = new List<XAuthenticTuple>();
			}
			else
			{
				RandAttr.Clear();
			}
			PPT = 0UL;
		}
	}

	// An attribute and its value.
	public struct XItemChangeAttr
	{
		public uint AttrID;

		public uint AttrValue;
	}

	// The slots of the body (equips, artifacts): the item worn in each, or null.
	public class XBodyBag
	{
		private readonly XItem[] _items;

		public XBodyBag(int length)
		{
			_items = new XItem[length];
		}

		public int Length
		{
			get
			{
				return _items.Length;
			}
		}

		public XItem this[int pos]
		{
			get
			{
				return _items[pos];
			}
			set
			{
				_items[pos] = value;
			}
		}
	}

	// The items that came into the bag.
	public class XAddItemEventArgs : XEventArgs
	{
		public List<XItem> items = new List<XItem>();

		public XAddItemEventArgs()
		{
			ArgsDefine = XEventDefine.XEvent_AddItem;
		}
	}

	// Adds up the items that a cost needs and tells whether the bag holds them all.
	public class XItemRequiredCollector
	{
		public bool bItemsEnough;

		private readonly Dictionary<uint, ulong> _required = new Dictionary<uint, ulong>();

		public void Init()
		{
			bItemsEnough = true;
			_required.Clear();
		}

		public void GetRequiredItem(uint itemID, uint count)
		{
			ulong total;
			_required.TryGetValue(itemID, out total);
			total += count;
			_required[itemID] = total;
			if (XBagDocument.BagDoc.GetItemCount((int)itemID) < total)
			{
				bItemsEnough = false;
			}
		}
	}
}
