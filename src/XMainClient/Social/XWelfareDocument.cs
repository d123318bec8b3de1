using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	// The player's welfare: the privileges of the paid memberships he holds.
	public class XWelfareDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XWelfareDocument");

		// The privileges the player's memberships give, as the server gives them.
		public readonly List<MemberPrivilege> OwnedPrivileges = new List<MemberPrivilege>();

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public bool IsOwnMemberPrivilege(MemberPrivilege privilege)
		{
			return OwnedPrivileges.Contains(privilege);
		}
	}
}
