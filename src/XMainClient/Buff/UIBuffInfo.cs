namespace XMainClient
{
	// What the UI shows of a buff: which, and at what level.
	public class UIBuffInfo
	{
		public uint buffID;

		public uint buffLevel;
	}
}
