/*
 * Makes a role entity for the role the server says entered the scene, with only its role id and
 * profession set.
 */
using TALNEVEX;
using XUtliPoolLib;

namespace XMainClient
{
	internal class Process_PtcG2C_RoleEnterSceneNtf
	{
		public static void Process(PtcG2C_RoleEnterSceneNtf roPtc)
		{
			XAttributes attr = new XAttributes();
			attr.RoleID = roPtc.Data.roleid;
			attr.Profession = (RoleType)roPtc.Data.profession;
			XSingleton<XEntityMgr>.singleton.CreateEntity<XRole>(roPtc.Data.roleid, attr);
		}
	}
}
