namespace TALNEVEX
{
	public enum RankeType
	{
		WorldBossDamageRank1 = 1,
		WorldBossDamageRank2 = 2,
		WorldBossDamageRank3 = 3,
		WorldBossGuildRank = 4,
		WorldBossGuildRoleRank = 5,
		RandomGuildBossGuildRank1 = 6,
		RandomGuildBossGuildRank2 = 7,
		RandomGuildBossRoleRank1 = 8,
		RandomGuildBossRoleRank2 = 9,
		CharmTotalRank = 10,
		CharmCrossTotalRank = 11,
		CharmWeekRank = 12,
		TreasureTodayRank = 13,
		// The treasure hunt's today rank, by the name its document reads the reply with.
		ActivityTreasure = 13,
		TreasureTotalRank = 14
	}
}
