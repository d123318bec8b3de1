namespace XMainClient
{
	// The states a buff puts its bearer in (the BuffList table's BuffState column).
	public enum XBuffType
	{
		XBuffType_None,
		XBuffType_Silencing
	}
}
