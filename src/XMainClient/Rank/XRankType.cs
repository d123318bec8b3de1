namespace XMainClient
{
	// The client's kinds of rank list. RANK_TYPE_SHOW_FASHION_SCORE is also the week fashion show's
	// `type` in TreasureRankReward, whose types 1 and 2 are the treasure hunt's today and total ranks.
	public enum XRankType
	{
		XBattlepassRank = 0,
		RANK_TYPE_SHOW_FASHION_SCORE = 3
	}
}
