/*
 * Handles the dragon soul skill notification. For a role entity that is visible and inside the
 * camera, it looks up the skill row by hash and plays that row's effect. It also shows the row's
 * text as a system tip, but only for the local player.
 */
using XUtliPoolLib;
using UnityEngine;
using XMainClient.UI;

namespace XMainClient
{
	internal class Process_PtcG2C_DragonSoulSkillNtf
	{
        public static void Process(PtcG2C_DragonSoulSkillNtf roPtc)
		{
			XEntity entity = XSingleton<XEntityMgr>.singleton.GetEntity(roPtc.Data.roleid);
			// The entity must exist, be visible and be in the camera. If any of these fails,
			// nothing is played.
			bool notInView = entity == null || !entity.IsVisible || !entity.IsInnerCamera;
			if (!notInView)
			{
				if (entity is XRole)
				{
					DragonSoulSkillList.RowData soulSkillInfo = XDragonSpiritDocument.Doc.GetSoulSkillInfo(roPtc.Data.skillhash);
					bool noSkillInfo = soulSkillInfo == null;
					if (!noSkillInfo)
					{
						(entity as XRole).PlayGotDragonSoulBuffEffect(soulSkillInfo.Effect);
						// The effect plays for any role, but the tip appears only on the local
						// player's client.
						bool isPlayer = entity.IsPlayer;
						if (isPlayer)
						{
							XSingleton<UiUtility>.singleton.ShowSystemTip(XSingleton<XStringTable>.singleton.GetString(soulSkillInfo.Words), "fece00");
						}
					}
				}
			}
		}
	}
}
