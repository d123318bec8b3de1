using XUtliPoolLib;

namespace XMainClient
{
	// Moves the entity's model (no model is moved).
	public class XMoveComponent : XComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("Character_Move");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

	}
}
