/*
 * Four query kinds numbered 0 to 3: info, single draw, ten draws and cooldown.
 */
namespace TALNEVEX
{
	public enum GachaQueryType
	{
		GachaQueryInfo = 0,
		GachaLotteryOne = 1,
		GachaLotteryTen = 2,
		GachaLotteryCD = 3
	}
}
