using TALNEVEX;
using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient
{
	// The award reaches the bag through the server's item update; the reply only says whether it was
	// given. A refusal shows its tip; otherwise the task is taken.
	internal class Process_RpcC2G_GetActivityTaskAward
	{
		public static void OnReply(GetActivityTaskAwardArg oArg, GetActivityTaskAwardRes oRes)
		{
			if (oRes.errorcode != ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.errorcode, "fece00");
				return;
			}
			XTempActivityDocument doc = XTempActivityDocument.Doc;
			doc.SetTaskData(oArg.actid, oArg.taskid, doc.GetActivityProgress(oArg.actid, oArg.taskid), XTaskState.XTS_END);
		}

		public static void OnTimeout(GetActivityTaskAwardArg oArg)
		{
		}
	}
}
