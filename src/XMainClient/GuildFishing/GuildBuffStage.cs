namespace XMainClient
{
	// Where a guild fishing buff stands: the server tells of one (ready to be rolled for, and so
	// active: the dialog takes it to roll), it is rolled for, then the one got counts to its end.
	public enum GuildBuffStage
	{
		ReadyForRoll = 0,
		Active = ReadyForRoll,
		Rolling = 1,
		CounitngEndTime = 2
	}
}
