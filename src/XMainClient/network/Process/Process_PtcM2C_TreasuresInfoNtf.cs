/*
 * Forwards a pushed treasure info packet to the treasure document: SyncItemData receives the
 * count, rest time, reward and refresh flag from roPtc.Data, with no error check.
 */
using UnityEngine;
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient
{
    class Process_PtcM2C_TreasuresInfoNtf
    {
        public static void Process(PtcM2C_TreasuresInfoNtf roPtc)
        {
            XAnniversaryTreasureDocument doc = XDocuments.GetSpecificDocument<XAnniversaryTreasureDocument>(XAnniversaryTreasureDocument.uuID);
            doc.SyncItemData(roPtc.Data.count, roPtc.Data.resttime, roPtc.Data.reward, roPtc.Data.isrefresh);
        }
    }
}
