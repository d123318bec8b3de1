/*
 * Loads the treasure state from a GetTreasuresInfo reply. On success, the reply's count and reward
 * go into the treasure document's InitServerData; any other error code is shown as a system tip.
 * Timeouts are ignored, and the document keeps whatever it held before.
 */
using UnityEngine;
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient
{
    class Process_RpcC2M_GetTreasuresInfo
    {
        public static void OnReply(GetTreasuresInfoArg oArg, GetTreasuresInfoRes oRes)
        {
            if (oRes.error == ErrorCode.ERR_SUCCESS)
            {
                XAnniversaryTreasureDocument doc = XDocuments.GetSpecificDocument<XAnniversaryTreasureDocument>(XAnniversaryTreasureDocument.uuID);
                doc.InitServerData(oRes.data.count, oRes.data.reward);
            }
            else
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.error, "fece00");
            }
        }

        public static void OnTimeout(GetTreasuresInfoArg oArg)
        {

        }
    }
}
