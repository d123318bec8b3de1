/*
 * Delivers monster pet talk lines to one pet. A roleid of 0 targets the local player's pet; any
 * other id targets that entity's pet. Nothing happens if the entity, its role type or its pet is
 * missing.
 */
using IFix.Core;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
namespace XMainClient
{
    /// <summary>
    /// 猎人界面解密说话通知 
    /// </summary>
	internal class Process_PtcG2C_FollowerMonsterTalkNtf
	{
		[XID(12337)]
		public static void Process(PtcG2C_FollowerMonsterTalkNtf roPtc)
		{
			ulong roleID = roPtc.Data.roleid;
			// Example: roleid 0 sends the talk to the local player's MonsterPet, while roleid 1001
			// looks up entity 1001 and uses its pet only if it is an XRole with one.
			if (roleID == 0uL)
			{
				XPlayer player = XSingleton<XEntityMgr>.singleton.Player;
				if (player != null && player.MonsterPet != null)
				{
					player.MonsterPet.RecvMonsterPetTalkList(roPtc.Data.talk);
				}
			}
			else
			{
				XEntity entity = XSingleton<XEntityMgr>.singleton.GetEntity(roleID);
				// The is-check stops non-role entities, such as monsters, from being treated as
				// XRole.
				if (entity != null && entity is XRole)
				{
					XRole xRole = entity as XRole;
					if (xRole.MonsterPet != null)
					{
						xRole.MonsterPet.RecvMonsterPetTalkList(roPtc.Data.talk);
					}
				}
			}
		}
	}
}
