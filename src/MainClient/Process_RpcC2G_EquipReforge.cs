/*
 * Hands the reforge reply and the request's opType to XEquipReforgeDoc.OnEquipReforgeBack; a
 * timeout takes no action.
 */
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using TALNEVEX;

namespace XMainClient
{
	internal class Process_RpcC2G_EquipReforge
	{
        public static void OnReply(EquipReforgeArg oArg, EquipReforgeRes oRes)
		{
			XEquipReforgeDoc.Doc.OnEquipReforgeBack(oArg.opType, oRes);
		}

        public static void OnTimeout(EquipReforgeArg oArg)
		{
		}
	}
}
