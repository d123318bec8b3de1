namespace XMainClient.UI
{
	// The battle pass dialog's tabs; a tab's title is the string "BattlePassTitle<value>".
	public enum BattlePassEnum
	{
		Book = 1,
		Task = 2,
		Competition = 3
	}
}
