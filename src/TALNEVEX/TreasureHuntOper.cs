namespace TALNEVEX
{
	// What a treasure hunt request asks for (TreasureHuntOperArg.op): the view sends 1 to open one
	// block, the one its reply reminds the player of (lights), and 2 to open five.
	public enum TreasureHuntOper
	{
		TREASUREOPER_REMINDONE = 1
	}
}
