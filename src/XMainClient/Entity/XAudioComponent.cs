using XUtliPoolLib;

namespace XMainClient
{
	// Where the entity's sounds play from (the sound stand-in plays nothing).
	public class XAudioComponent : XComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("Character_Audio");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

	}
}
