namespace XMainClient
{
	// The fashion charm rank view's main tabs, in their order; a tab's title is the string
	// "FashionAllRankMainTab<value>". The week fashion tab shows once its system is open.
	public enum FashionAllRankMainType
	{
		All = 0,
		Part = 1,
		WeekFashion = 2,
		Max = 3
	}

	// The second tabs: every role ranked, or only the player's friends (and the player);
	// a tab's title is the string "FashionAllRankMainSecondTab<value>".
	public enum FashionAllRankSecondType
	{
		All = 0,
		Friend = 1
	}

	// The area tabs of the whole server's rank: the big region (no tab of its own), the player's
	// region (the first tab, named after it) and every region.
	public enum FashionAllRankAreaType
	{
		Big = 0,
		Small = 1,
		All = 2,
		Max = 3
	}
}
