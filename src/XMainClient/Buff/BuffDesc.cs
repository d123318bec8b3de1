namespace XMainClient
{
	// A buff to put on an entity: which, at what level, and who casts it.
	public struct BuffDesc
	{
		public int BuffID;

		public int BuffLevel;

		public ulong CasterID;
	}
}
