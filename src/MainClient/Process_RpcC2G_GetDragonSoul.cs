/*
 * Passes the dragon soul info reply to the dragon spirit document's ReqDragonSouleInfoBack; a
 * timeout takes no action.
 */
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using TALNEVEX;

namespace XMainClient
{
	internal class Process_RpcC2G_GetDragonSoul
	{
        public static void OnReply(GetDragonSoulArg oArg, GetDragonSoulRes oRes)
		{
			XDragonSpiritDocument.Doc.ReqDragonSouleInfoBack(oRes);
		}

        public static void OnTimeout(GetDragonSoulArg oArg)
		{
		}
	}
}
