namespace XMainClient
{
	// What RpcC2G_EquipReforge asks (its opType): reforge the equip's random attributes into a trial,
	// or replace them with the trial's.
	public enum EquipReforgeReqType
	{
		Reforge = 1,
		Replace = 2
	}

	// The kind of a reforged attribute (the server's AuthenticAttr.type), as its power point is counted:
	// a value, a value raised by the same attribute's repeats, or a percent of the base attribute
	// whose id is this one's less 1000. AttrType.RAND_NEW (1) is none of them.
	public enum EquipReforgeDataType
	{
		RAND_ALL_VALUE_PERCENT = 0,
		THE_SAME_ATTR_ADD_PERCENT = 2,
		ALL_ATTRIBUTES_ADD_PERCENT = 3
	}
}
