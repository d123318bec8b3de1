using XUtliPoolLib;

namespace XMainClient
{
	// What the entity holds and wears: the animation its fishing rod plays.
	public class XEquipComponent : XComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("Character_Equip");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public string FishingRodAnimation { get; private set; }

		public void PlayFishingRodAnimation(string anim)
		{
			FishingRodAnimation = anim;
		}
	}
}
