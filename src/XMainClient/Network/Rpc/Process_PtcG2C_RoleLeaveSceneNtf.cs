/*
 * Destroys the role the server says left the scene; when the id finds no role entity, nothing
 * happens.
 */
using XUtliPoolLib;

namespace XMainClient
{
	internal class Process_PtcG2C_RoleLeaveSceneNtf
	{
		public static void Process(PtcG2C_RoleLeaveSceneNtf roPtc)
		{
			XRole role = XSingleton<XEntityMgr>.singleton.GetEntity(roPtc.Data.roleid) as XRole;
			if (role != null)
			{
				XSingleton<XEntityMgr>.singleton.DestroyRole(role);
			}
		}
	}
}
