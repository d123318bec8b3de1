using XUtliPoolLib;

namespace XMainClient
{
	// The entity's state: idle, moving, casting, dead.
	public class XStateMachine : XComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("Character_StateMachine");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public XStateDefine Current { get; set; }
	}
}
