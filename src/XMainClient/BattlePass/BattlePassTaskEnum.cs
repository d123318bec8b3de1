namespace XMainClient
{
	// The battle pass tasks' kinds (BattlePassTask's TaskType, the task request's type): the task
	// tab's daily and weekly tasks, and the competition tab's season tasks.
	public enum BattlePassTaskEnum
	{
		Daily = 1,
		Week = 2,
		Season = 3
	}
}
