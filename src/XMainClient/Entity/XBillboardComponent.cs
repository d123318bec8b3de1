using XUtliPoolLib;

namespace XMainClient
{
	// The name plate over the entity's head. Nothing is drawn: the stars asked for are not kept.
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

		public void StarCount(uint stars)
		{
		}
	}
}
