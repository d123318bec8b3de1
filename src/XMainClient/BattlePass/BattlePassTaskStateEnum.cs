namespace XMainClient
{
	// A battle pass task's state as the server sends it: not done yet, or done and its reward to take.
	public enum BattlePassTaskStateEnum
	{
		NotComplete = 0,
		Complete = 1
	}
}
