/*
 * Sends the dragon soul operator reply to the dragon spirit document, together with the requested
 * operation and id.
 */
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using TALNEVEX;

namespace XMainClient
{
	internal class Process_RpcC2G_DragonSoulOperator
	{
        public static void OnReply(DragonSoulOperatorArg oArg, DragonSoulOperatorRes oRes)
		{
			// The enum cast goes by numeric value, so the DragonSoulOperation and
			// DragonSoulReqEnum values must line up.
			XDragonSpiritDocument.Doc.ReqDragonSouleActiveOrLevelUpBackUp((DragonSoulReqEnum)XFastEnumIntEqualityComparer<DragonSoulOperation>.ToInt(oArg.op), oArg.id, oRes);
		}

        public static void OnTimeout(DragonSoulOperatorArg oArg)
		{
		}
	}
}
