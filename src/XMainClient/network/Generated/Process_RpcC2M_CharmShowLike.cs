/*
 * Holds the reply and timeout hooks RpcC2M_CharmShowLike calls with the like request and PK reply;
 * both bodies are empty.
 */
using IFix.Core;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;
namespace XMainClient
{
    /// <summary>
    /// 点赞投票。 
    /// </summary>
	internal class Process_RpcC2M_CharmShowLike
	{
		[XID(12331)]
		public static void OnReply(CharmShowLikeArg oArg, CharmShowPkRes oRes)
		{
		}
		[XID(12332)]
		public static void OnTimeout(CharmShowLikeArg oArg)
		{
		}
	}
}
