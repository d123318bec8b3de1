using XUtliPoolLib;

namespace XMainClient
{
	// The entity's AI: whether it is fighting something.
	public class XAIComponent : XComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("Character_AI");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public bool IsFighting { get; set; }
	}
}
