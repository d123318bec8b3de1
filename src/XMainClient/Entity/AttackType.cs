namespace XMainClient
{
	// Whether a profession deals physical or magic damage (the Profession table's AttackType).
	public enum AttackType
	{
		PhysicalAttack = 1,
		MagicAttack = 2
	}
}
