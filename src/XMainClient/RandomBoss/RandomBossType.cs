namespace XMainClient
{
	// The random boss view's tabs: the world boss (a tab opening its bosses' tabs 1 to 3), the rare
	// bosses and the guild's boss. A tab's sprite carries its value as ID.
	public enum RandomBossType
	{
		RandomWorldBoss = 1,
		RandomRareBoss = 2,
		RandomGuildBoss = 3,
		RandomWorldBoss1 = 11,
		RandomWorldBoss2 = 12,
		RandomWorldBoss3 = 13
	}
}
