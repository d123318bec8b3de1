/*
 * Two operations: Join is zero and Leave is one.
 */
namespace TALNEVEX
{
	public enum GuildFishOperation
	{
		Join = 0,
		Leave = 1
	}
}
