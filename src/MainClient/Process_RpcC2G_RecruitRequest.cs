/*
 * Gives both the recruit request argument and its reply to the invite code event document's
 * GetRespone; a timeout takes no action.
 */
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using TALNEVEX;

namespace XMainClient
{
	internal class Process_RpcC2G_RecruitRequest
	{
		public static void OnReply(RecruitRequestArg oArg, RecruitRequestRes oRes)
		{
			XDocuments.GetSpecificDocument<XInviteCodeEventDocument>(XInviteCodeEventDocument.uuID).GetRespone(oArg, oRes);
		}

		public static void OnTimeout(RecruitRequestArg oArg)
		{
		}
	}
}
