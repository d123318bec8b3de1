/*
 * Buff kinds as enum values, with GuildBuffNone as zero.
 */
namespace TALNEVEX
{
	public enum GuildFishBuffType
	{
		GuildBuffNone = 0,
		GuildBuffReduceCD = 1,
		GuildBuffRedpacket = 2,
		GuildBuffMultiple = 3
	}
}
