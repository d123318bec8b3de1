using XUtliPoolLib;

namespace XMainClient
{
	// Whether hits stagger the entity (nothing hits it on the client).
	public class XEndureComponent : XComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("Character_Endure");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

	}
}
