using XUtliPoolLib;

namespace XMainClient
{
	// Turns the entity to face where it goes (no model is turned).
	public class XRotationComponent : XComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("Character_Rotation");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

	}
}
