/*
 * Request kinds numbered from zero: an info fetch first, then team operations such as apply,
 * invite, leave, kick and leader change.
 */
namespace TALNEVEX
{
	public enum RandomBossReqType
	{
		RandomBoss_FetchInfo = 0,
		RandomBoss_TeamFetchTeamList = 1,
		RandomBoss_TeamFetchSelfTeam = 2,
		RandomBoss_TeamApply = 3,
		RandomBoss_TeamInvite = 4,
		RandomBoss_TeamInviteListInfo = 5,
		RandomBoss_TeamArgeeInvite = 6,
		RandomBoss_TeamIgnoreAll = 7,
		RandomBoss_TeamCannotbeInvited = 8,
		RandomBoss_TeamLeaveTeamReq = 9,
		RandomBoss_TeamKickTeam = 10,
		RandomBoss_TeamChangeLeader = 11
	}
}
