namespace XMainClient
{
	// What the random boss team invite view opens for: inviting roles to the player's team, or
	// joining a team of the battle.
	public enum TeamInviteClickType
	{
		Invite,
		Join
	}
}
