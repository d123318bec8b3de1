using XUtliPoolLib;

namespace XMainClient
{
	// Path-finding over the scene's walkable mesh. No mesh exists, so no path is ever taken;
	// whether it is switched on is kept.
	public class XNavigationComponent : XComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("Character_Navigation");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public bool Enabled { get; set; } = true;

		// Stops the path the entity follows (there is none).
		public void Interrupt()
		{
		}
	}
}
