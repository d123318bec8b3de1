/*
 * Forwards the dragon soul skill reply and the request's type to the dragon spirit document; a
 * timeout takes no action.
 */
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using TALNEVEX;

namespace XMainClient
{
	internal class Process_RpcC2G_DragonSoulSkill
	{
        public static void OnReply(DragonSoulSkillArg oArg, DragonSoulSkillRes oRes)
		{
			XDragonSpiritDocument.Doc.OnPlayDragonSoulSkillBack(oArg.type, oRes);
		}

        public static void OnTimeout(DragonSoulSkillArg oArg)
		{
		}
	}
}
