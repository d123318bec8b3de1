/*
 * Names the three task states, numbered 0, 1 and 2.
 */
namespace TALNEVEX
{
	public enum BattlePassTaskState
	{
		UN_COMPLETE = 0,
		COMPLETE = 1,
		END = 2
	}
}
