/*
 * Sends the guild fishing request and reacts to its result code. A limit error shows a system tip,
 * and success starts the fishing dialog only while the fishing document reports that fishing is
 * active. Serialization uses protobuf-net on oArg and oRes, and Process hands the decoded pair to
 * the static OnReply after base processing.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI.UICommon;
using XMainClient.UI;
namespace XMainClient
{
    class RpcC2M_RequestGuildFish : Rpc
    {
        public TALNEVEX.ReqGuildFishRes oRes;
        public TALNEVEX.ReqGuildFishArg oArg = new TALNEVEX.ReqGuildFishArg();

        public override uint GetRpcType()
        {
            return 11573u;
        }

        public override void Serialize(System.IO.MemoryStream stream)
        {
            ProtoBuf.Serializer.Serialize(stream, oArg);
        }

        public override void DeSerialize(System.IO.MemoryStream stream)
        {
            oRes = ProtoBuf.Serializer.Deserialize<TALNEVEX.ReqGuildFishRes>(stream);
        }

        public override void Process()
		{
			base.Process();
            Process_RpcC2M_RequestGuildFish.OnReply(oArg, oRes);
        }

        public override void OnTimeout(object args)
        {
            Process_RpcC2M_RequestGuildFish.OnTimeout(oArg);
        }
    }

    class Process_RpcC2M_RequestGuildFish
    {
        public static void OnReply(TALNEVEX.ReqGuildFishArg oArg, TALNEVEX.ReqGuildFishRes oRes)
        {
            // A missing reply is ignored, with no tip and no state change.
            if (oRes == null)
            {
                return;
            }
            if (oRes.result == ErrorCode.ERR_GUILDFISHLIMIT)
            {
                // The error code itself is passed, so the tip text comes from that code.
                XSingleton<UiUtility>.singleton.ShowSystemTip(ErrorCode.ERR_GUILDFISHLIMIT);
            }
            else if (oRes.result == ErrorCode.ERR_SUCCESS)
            {
                //请求钓鱼成功
                XGuildFishingDocument fishDoc = XDocuments.GetSpecificDocument<XGuildFishingDocument>(XGuildFishingDocument.uuID);
                // A successful reply with IsFishing false leaves the dialog untouched, and result
                // codes other than the two checked here are ignored as well.
                if (fishDoc.IsFishing)
                {
                    DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.BeginFishing();
                    XSingleton<XDebug>.singleton.AddLog("请求钓鱼成功，准备开始钓鱼流程");
                }
            }
        }
        public static void OnTimeout(TALNEVEX.ReqGuildFishArg oArg)
        {

        }
    }
}
