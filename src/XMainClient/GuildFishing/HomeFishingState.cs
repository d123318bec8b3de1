namespace XMainClient
{
	// The player's fishing, step by step: the rod got out, cast, waiting for a bite, waiting for
	// the server's catch, pulled out.
	internal enum HomeFishingState
	{
		GET,
		CAST,
		WAIT,
		WAITSERVER,
		PULL
	}
}
