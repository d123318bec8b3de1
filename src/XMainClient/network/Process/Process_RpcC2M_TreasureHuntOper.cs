/*
 * Applies the result of a treasure hunt operation to the treasure document. On success, a nonzero
 * chest item is either stored on the document or shown at once in the chest window. Then the
 * number of returned ids decides the result: several ids show rewards, one id lights that slot and
 * shows rewards only if it is a prize, and none clears ShowRewardItem. On failure, ShowRewardItem
 * follows whether the reward handler is visible. A lack of items shows a tip and where to get the
 * item; any other error shows its code.
 */
using System;
using UnityEngine;
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI;
using XMainClient.UI.UICommon;

namespace XMainClient
{
    class Process_RpcC2M_TreasureHuntOper
    {
        public static void OnReply(TreasureHuntOperArg oArg, TreasureHuntOperRes oRes)
        {
            XAnniversaryTreasureDocument doc = XDocuments.GetSpecificDocument<XAnniversaryTreasureDocument>(XAnniversaryTreasureDocument.uuID);
            if (oRes.error == ErrorCode.ERR_SUCCESS)
            {
                if (oRes.itemid != 0)
                {
                    // ShowRewardItem is read here before this reply's id count sets it below, so
                    // it still holds the value left by an earlier reply. When it is true, the
                    // chest id and count are kept on the document with isChest set, rather than
                    // opening the chest window.
                    if (doc.ShowRewardItem)
                    {
                        doc.isChest = true;
                        doc.Chestitemid = oRes.itemid;
                        doc.Chestitemcount = oRes.itemcount;
                    }
                    else
                    {
                        DlgBase<XAnniversaryTreasureChestView, XAnniversaryTreasureChestBehaviour>.singleton.ShowFrame(oRes.itemcount);
                    }
                }
                // For example, ids [3,7] with isprize [false,true] show rewards. Ids [4] with
                // isprize [false] only call ReMindOneLight(4), and ShowRewardItem keeps its
                // earlier value.
                if (oRes.id.Count > 1)
                {
                    doc.ShowRewardItem = true;
                    doc.RefreshRewardData(oRes.id, oRes.isprize);
                }
                else if (oRes.id.Count == 1)
                {
                    doc.ReMindOneLight(oRes.id[0]);
                    // isprize is expected to have an entry for each id; with one id, isprize[0]
                    // must exist, or the indexer throws.
                    if (oRes.isprize[0])
                    {
                        doc.ShowRewardItem = true;
                        doc.RefreshRewardData(oRes.id, oRes.isprize);
                    }
                }
                else
                {
                    doc.ShowRewardItem = false;
                }
            }
            else
            {
                // On any error, ShowRewardItem is set to match whether the reward handler is on
                // screen, so a failed hunt leaves it true only while that view is visible.
                if (DlgBase<XAnniversaryTreasureView, XAnniversaryTreasureBehaviour>.singleton.m_rewardhandler.IsVisible())
                {
                    doc.ShowRewardItem = true;
                }
                else
                {
                    doc.ShowRewardItem = false;
                }
                if (oRes.error == ErrorCode.ERR_ITEM_NOT_ENOUGH)
                {
                    XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("TreasureNotEnough"), "fece00");
                    // The first row, first column of the OneHuntConsume sequence list is converted
                    // to an int item id. The access popup is then shown for that item.
                    XItem xItem = XBagDocument.MakeXItem(System.Convert.ToInt32(XSingleton<XGlobalConfig>.singleton.GetSequenceList("OneHuntConsume", true)[0, 0]), false);
                    XSingleton<UiUtility>.singleton.ShowAcessWithoutToolTip(xItem, null, true);
                }
                else
                {
                    XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.error, "fece00");
                }
            }
        }

        public static void OnTimeout(TreasureHuntOperArg oArg)
        {

        }
    }
}
