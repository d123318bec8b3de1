namespace XMainClient
{
	// What an equip stunt request (EquipStuntArg.opType) asks: give the equip a stunt from a stone
	// (Remould, answered as TYPE_RAND), or make one of its stunts the active one (Active, TYPE_REPLACE).
	public enum EquipStuntReqType
	{
		Remould = 1,
		TYPE_RAND = 1,
		Active = 2,
		TYPE_REPLACE = 2
	}
}
