/*
 * A friend-add reply: none does nothing, a refusal shows its error's tip, and success shows the
 * FRIENDS_ADD_SENT string as a tip.
 */
using TALNEVEX;
using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient
{
	internal class Process_RpcC2M_AddFriendNew
	{
		public static void OnReply(AddFriendArg oArg, AddFriendRes oRes)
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
			XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("FRIENDS_ADD_SENT"), "fece00");
		}

		public static void OnTimeout(AddFriendArg oArg)
		{
		}
	}
}
