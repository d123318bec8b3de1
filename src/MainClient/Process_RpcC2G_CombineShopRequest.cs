/*
 * Reply and timeout handlers for the combine shop request; both return without acting on the
 * argument or the result.
 */
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using TALNEVEX;

namespace XMainClient
{
	internal class Process_RpcC2G_CombineShopRequest
	{
		public static void OnReply(CombineShopRequestArg oArg, CombineShopRequestRes oRes)
		{
		}

        public static void OnTimeout(CombineShopRequestArg oArg)
		{
		}
	}
}
