/*
 * Declares role types; the only member, ROLE_WUTONG, has value 0.
 */
namespace TALNEVEX
{
	public enum RoleType
	{
		ROLE_WUTONG = 0
	}
}
