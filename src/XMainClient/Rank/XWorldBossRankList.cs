using TALNEVEX;

namespace XMainClient
{
	// A guild's entry in a boss's rank: the guild's name and its members' damage.
	public class XWorldBossGuildRankInfo : XBaseRankInfo
	{
		public float damage;

		public override void ProcessData(RankData data)
		{
			base.ProcessData(data);
			name = data.guildname;
			damage = data.damage;
		}
	}

	// A role's entry in a boss's rank: his damage.
	public class XWorldBossDamageRankInfo : XBaseRankInfo
	{
		public float damage;

		public override void ProcessData(RankData data)
		{
			base.ProcessData(data);
			damage = data.damage;
		}
	}

	// The guilds' damage rank of a boss.
	public class XWorldBossGuildRankList : XBaseRankList
	{
		public override XBaseRankInfo CreateNewInfo()
		{
			return new XWorldBossGuildRankInfo();
		}
	}

	// The damage rank of the roles of the player's guild.
	public class XWorldBossGuildRoleRankList : XBaseRankList
	{
		public override XBaseRankInfo CreateNewInfo()
		{
			return new XWorldBossDamageRankInfo();
		}
	}

	// The roles' damage rank of a boss.
	public class XWorldBossDamageRankList : XBaseRankList
	{
		public override XBaseRankInfo CreateNewInfo()
		{
			return new XWorldBossDamageRankInfo();
		}
	}
}
