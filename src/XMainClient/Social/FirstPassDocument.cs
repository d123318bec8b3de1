using XUtliPoolLib;

namespace XMainClient
{
	// The first team to pass a dungeon: the views show at most MaxAvata of its members.
	public class FirstPassDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("FirstPassDocument");

		public const int MaxAvata = 6;

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}
	}
}
