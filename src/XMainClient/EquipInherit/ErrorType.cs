namespace XMainClient.EquipInherit
{
	// Why an inherit row can't be asked for yet; None: it can. Own: the player has the target
	// already (asked for only once the player confirms).
	public enum ErrorType
	{
		None,
		ProfNotFit,
		GoldLess,
		MateialLess,
		NoEquip,
		NoArtifact,
		EquipRandomAttrNotEnough,
		Own
	}
}
