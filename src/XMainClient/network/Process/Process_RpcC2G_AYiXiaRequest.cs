/*
 * Handles replies to the AYiXia request. A failed reply shows its error code as a system tip and
 * stops. A successful one matters only while the thanksgiving dialog is visible: a GETINFO reply
 * refreshes the view, and any other request op shows the big reward. Timeouts do nothing.
 */
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI;
using XMainClient.UI.UICommon;

namespace XMainClient
{
	class Process_RpcC2G_AYiXiaRequest
	{
        public static void OnReply(AYiXiaRequestArg oArg, AYiXiaRequestRes oRes)
        {
            if (oRes.errorcode != ErrorCode.ERR_SUCCESS)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.errorcode, "fece00");
                return;
            }
            // When the thanksgiving dialog is hidden, a successful reply is dropped without any
            // other action.
            if (DlgBase<ThanksgivingDlg, ThanksgivingBehaviour>.singleton.IsVisible())
            {
                if (oArg.request != (uint)OpAYiXiaRequest.OP_AYIXIA_HUAXUEN_GETINFO)
                {
                    DlgBase<ThanksgivingDlg, ThanksgivingBehaviour>.singleton.ShowBigReward(oRes);
                }
                else
                {
                    DlgBase<ThanksgivingDlg, ThanksgivingBehaviour>.singleton.RefreshView(oRes);
                }
            }
        }

        public static void OnTimeout(AYiXiaRequestArg oArg)
        {

        }
	}
}
