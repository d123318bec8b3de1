using XUtliPoolLib;

namespace XMainClient
{
	// Dashes the entity forward (no model is moved).
	public class XChargeComponent : XComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("Character_Charge");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

	}
}
