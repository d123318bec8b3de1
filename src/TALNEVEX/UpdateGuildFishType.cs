/*
 * Codes 0 to 6 naming the kind of a guild fish update.
 */
namespace TALNEVEX
{
	public enum UpdateGuildFishType
	{
		UpdateAll = 0,
		Add = 1,
		Remove = 2,
		Modify = 3,
		Notify = 4,
		LeaveFish = 5,
		BuffOver = 6
	}
}
