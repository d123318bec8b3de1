/*
 * Passes the top dragon nest rank reply to XDragonNestDocument.OnTopRuneRankReply as it came, with
 * its error code unchecked here; a timeout does nothing.
 */
using TALNEVEX;

namespace XMainClient
{
	internal class Process_RpcC2M_TopDragonNestRank
	{
		public static void OnReply(TopDragonNestRankArg oArg, TopDragonNestRankRes oRes)
		{
			XDragonNestDocument specificDocument = XDocuments.GetSpecificDocument<XDragonNestDocument>(XDragonNestDocument.uuID);
			if (specificDocument != null)
			{
				specificDocument.OnTopRuneRankReply(oArg, oRes);
			}
		}

		public static void OnTimeout(TopDragonNestRankArg oArg)
		{
		}
	}
}
