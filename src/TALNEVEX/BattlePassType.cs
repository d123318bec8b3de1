/*
 * Two pass kinds: free as 0 and gold as 1.
 */
namespace TALNEVEX
{
	public enum BattlePassType
	{
		kBattlePass_Free = 0,
		kBattlePass_Gold = 1
	}
}
