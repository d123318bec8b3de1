/*
 * Delivers treasure records. On success, the returned record list goes to the document's
 * RefreshRecord together with the op that the request was sent with. Any other error code is shown
 * as a system tip, and timeouts are ignored.
 */
using UnityEngine;
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient
{
    class Process_RpcC2M_GetTreasuresRecord
    {
        public static void OnReply(GetTreasuresRecordArg oArg, GetTreasuresRecordRes oRes)
        {
            if (oRes.error == ErrorCode.ERR_SUCCESS)
            {
                XAnniversaryTreasureDocument doc = XDocuments.GetSpecificDocument<XAnniversaryTreasureDocument>(XAnniversaryTreasureDocument.uuID);
                doc.RefreshRecord(oRes.record, oArg.op);
            }
            else
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.error, "fece00");
            }
        }

        public static void OnTimeout(GetTreasuresRecordArg oArg)
        {

        }
    }
}
