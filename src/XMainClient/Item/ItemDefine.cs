namespace XMainClient
{
	// The kinds of item, as ItemList's ItemType column holds them.
	public enum ItemType
	{
		EQUIP = 1,
		ARTIFACT = 2,
		VIPPOINT = 3,
		EquipStuntStone = 4
	}

	// More kinds of ItemList's ItemType column: a plain item kept in the bag, a sprite, a shop good.
	public enum ItemTypeEnum
	{
		ITEM_ITEM = 5,
		ITEM_SPRITE = 6,
		ITEM_SHOP = 7
	}

	// Item ids below VIRTUAL_ITEM_MAX are virtual items (currencies): counts, not items in the bag.
	public enum ItemEnum
	{
		VIRTUAL_ITEM_MAX = 100
	}

	// The type of an equip's random (authentic) attribute: RAND_NEW is one not yet taken on.
	public enum AttrType
	{
		RAND_NEW = 1
	}
}
