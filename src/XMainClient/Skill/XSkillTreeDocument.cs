using XUtliPoolLib;

namespace XMainClient
{
	// The player's skills; for now, how a skill's element reads.
	public class XSkillTreeDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("SkillTreeDocument");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		// The element's name (strings SkillAttr0, SkillAttr1, ...).
		public static string GetSkillAttrStr(int element)
		{
			return XStringDefineProxy.GetString("SkillAttr" + element);
		}
	}
}
