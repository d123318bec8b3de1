namespace XMainClient
{
	// A document behind the boss battle's HUD part (it asks for the battle's state and hands the
	// time left to the HUD part it holds). No caller reaches it through this interface.
	public interface IWorldBossBattleSource
	{
	}
}
