/*
 * Replaces the monster a role carries. It acts only when Data is present, the game is in sync mode
 * and the scene's pet type is ClientModeNoSkill. Then the role named by roleid has its current pet
 * destroyed and a client-side pet created from the message's enemy id and star.
 */
using IFix.Core;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
namespace XMainClient
{
    /// <summary>
    /// 解密携带的怪物 
    /// </summary>
	internal class Process_PtcG2C_FollowerMonsterChangeSyn
	{
		[XID(12336)]
		public static void Process(PtcG2C_FollowerMonsterChangeSyn roPtc)
		{
			if (roPtc.Data != null && XSingleton<XGame>.singleton.SyncMode && XSingleton<XScene>.singleton.SceneMonsterPetType == SceneMonsterPetType.ClientModeNoSkill)
			{
				// The "as" cast yields null for a missing entity or one that is not an XRole, and
				// in either case the message is dropped.
				XRole role = XSingleton<XEntityMgr>.singleton.GetEntity(roPtc.Data.roleid) as XRole;
				if (role != null)
				{
					// The old pet is removed before TryCreateClientMonsterPet runs, so the role
					// does not keep the previous pet next to the new one.
					role.DestroyMonsterPet(true);
					XSingleton<XEntityMgr>.singleton.TryCreateClientMonsterPet(role, roPtc.Data.carrymonster_enemyid, roPtc.Data.carrymonster_star);
				}
			}
		}
	}
}
