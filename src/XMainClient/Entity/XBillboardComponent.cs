using XUtliPoolLib;

namespace XMainClient
{
	// The name plate over the entity's head: the stars shown on it.
	public class XBillboardComponent : XComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("Character_Billboard");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public uint Stars { get; private set; }

		public void StarCount(uint stars)
		{
			Stars = stars;
		}
	}
}
