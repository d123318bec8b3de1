namespace XMainClient
{
	// The privileges a paid membership (kingdom privilege card) gives.
	public enum MemberPrivilege
	{
		KingdomPrivilege_Court = 1
	}
}
