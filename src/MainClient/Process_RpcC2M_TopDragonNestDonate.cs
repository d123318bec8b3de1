/*
 * Hands the donate argument and reply to the dragon nest document's TopDNInfoReply, but skips the
 * call when GetSpecificDocument returns null. A timeout takes no action.
 */
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using TALNEVEX;

namespace XMainClient
{
	internal class Process_RpcC2M_TopDragonNestDonate
	{
		public static void OnReply(TopDragonNestDonateArg oArg, TopDragonNestDonateRes oRes)
		{
			XDragonNestDocument specificDocument = XDocuments.GetSpecificDocument<XDragonNestDocument>(XDragonNestDocument.uuID);
			if (specificDocument != null)
			{
				specificDocument.TopDNInfoReply(oArg, oRes);
			}
		}

        public static void OnTimeout(TopDragonNestDonateArg oArg)
		{
		}
	}
}
