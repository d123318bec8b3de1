using XUtliPoolLib;

namespace XMainClient
{
	// The fishing rod in a role's hand: the role holds it while it fishes by the guild's pond. No
	// model is loaded; the part being on the role is the state (the rod's animation is the role's
	// equipment's, XEquipComponent.PlayFishingRodAnimation).
	public class XFishingComponent : XComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("Character_Fishing");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}
	}
}
