/*
 * A sprite advance reply: none does nothing, a refusal shows its error's tip, and success goes,
 * with the request, to the sprite system document.
 */
using TALNEVEX;
using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient
{
	internal class Process_RpcC2G_SpriteAdvance
	{
		public static void OnReply(SpriteAdvanceArg oArg, SpriteAdvanceRes oRes)
		{
			if (oRes == null)
			{
				return;
			}
			if (oRes.errorcode != ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.errorcode, "fece00");
				return;
			}
			XDocuments.GetSpecificDocument<XSpriteSystemDocument>(XSpriteSystemDocument.uuID).OnAdvanced(oArg, oRes);
		}

		public static void OnTimeout(SpriteAdvanceArg oArg)
		{
		}
	}
}
