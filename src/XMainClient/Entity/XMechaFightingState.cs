namespace XMainClient
{
	// The player's mecha in the current fight: not ridden yet, ridden, or done (its time ran out,
	// it was cancelled or the player died).
	public enum XMechaFightingState
	{
		NotPlayedYet,
		Fighting,
		Finished
	}
}
