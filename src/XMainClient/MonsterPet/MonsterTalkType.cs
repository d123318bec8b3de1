namespace XMainClient
{
	// Why a monster pet talks (a row of Table/FollowerTalk): the server's talk ids. Talks about
	// the mall and the bag wait till those close, the level and power ones till the hall.
	public enum MonsterTalkType
	{
		None = 0,
		Reinforce_Type = 1,
		Fashion_Type = 2,
		Consume_Type = 3,
		Hall_Type = 4,
		Email_Type = 5,
		Death_Type = 6,
		Getmarried_Type = 7,
		Enter_Scene_Type = 8,
		LoginIn_Type = 9,
		Lowblood_Type = 10,
		Skill_Type = 11,
		Uplevel_Type = 12,
		FightingCapacity_Type = 13
	}
}
