/*
 * Defines the random boss messages exchanged with the server and the handlers that apply them to
 * XRandomBossDocument. The two request/reply calls serialize oArg with protobuf, read the reply
 * into oRes, and pass both to static OnReply handlers, which branch on the request kind stored in
 * the argument. Each server-pushed Protocol class deserializes its payload into Data and hands
 * itself to a matching static Process handler. Handlers that need the document look it up through
 * XDocuments.GetSpecificDocument on each call instead of keeping a reference, and both reply
 * handlers report failures as system tips.
 */
using System;
using System.Text;
using System.IO;
using TALNEVEX;
using System.Diagnostics;
using XUtliPoolLib;
using ProtoBuf;
using XMainClient.UI;
using XMainClient.UI.UICommon;

namespace XMainClient
{
    /// <summary>
    /// Pushed message carrying EquipReforgeMoreAttackAttr; its handler has no body, so the payload
    /// is read and then left unused.
    /// </summary>
    class PtcG2C_EquipReforgeMoreAttackAttr : Protocol
    {
        public EquipReforgeMoreAttackAttr Data = new EquipReforgeMoreAttackAttr();

        public override uint GetProtoType()
        {
            // Fixed message id; every message class in this file returns a different value.
            return 32568u;
        }

        public override void Serialize(MemoryStream stream)
        {
            Serializer.Serialize(stream, Data);
        }

        public override void DeSerialize(MemoryStream stream)
        {
            Data = Serializer.Deserialize<EquipReforgeMoreAttackAttr>(stream);
        }

        public override void Process()
        {
            Process_PtcG2C_EquipReforgeMoreAttackAttr.Process(this);
        }
    }

    class Process_PtcG2C_EquipReforgeMoreAttackAttr
    {
        public static void Process(PtcG2C_EquipReforgeMoreAttackAttr roPtc)
        {
        }
    }

    /// <summary>
    /// Request/reply call whose argument holds a request kind and an isguildboss flag; the reply
    /// handler chooses its action from both of them.
    /// </summary>
    class RpcC2M_RandomBossRequest : Rpc
    {
        /// <summary>
        /// Null until DeSerialize has run; OnReply checks for null before reading it.
        /// </summary>
        public RandomBossRequestRes oRes = null;
        public RandomBossRequestArg oArg = new RandomBossRequestArg();

        public override uint GetRpcType()
        {
            return 28256u;
        }

        public override void Serialize(MemoryStream stream)
        {
            Serializer.Serialize(stream, this.oArg);
        }

        public override void DeSerialize(MemoryStream stream)
        {
            oRes = Serializer.Deserialize<RandomBossRequestRes>(stream);
        }

        public override void Process()
        {
            base.Process();
            Process_RpcC2M_RandomBossRequest.OnReply(this.oArg, this.oRes);
        }

        public override void OnTimeout(System.Object args)
        {
            Process_RpcC2M_RandomBossRequest.OnTimeout(this.oArg);
        }
    }
    /// <summary>
    /// Server notice that an invite has arrived; the handler ignores Data and only calls the
    /// document's OnInviteComing.
    /// </summary>
    class PtcM2C_RandomBossTeamInvite : Protocol
    {
        public RandomBossInviteData Data = new RandomBossInviteData();

        public override uint GetProtoType()
        {
            return 27670u;
        }

        public override void Serialize(MemoryStream stream)
        {
            Serializer.Serialize(stream, Data);
        }

        public override void DeSerialize(MemoryStream stream)
        {
            Data = Serializer.Deserialize<RandomBossInviteData>(stream);
        }

        public override void Process()
        {
            Process_PtcM2C_RandomBossTeamInvite.Process(this);
        }
    }

    /// <summary>
    /// Leader change notice; the payload is read, but its handler does nothing with it.
    /// </summary>
    class PtcM2C_RandomBossChangeLeaderNtf : Protocol
    {
        public RandomBossChangeLeaderData Data = new RandomBossChangeLeaderData();

        public override uint GetProtoType()
        {
            return 22255u;
        }

        public override void Serialize(MemoryStream stream)
        {
            Serializer.Serialize(stream, Data);
        }

        public override void DeSerialize(MemoryStream stream)
        {
            Data = Serializer.Deserialize<RandomBossChangeLeaderData>(stream);
        }

        public override void Process()
        {
            Process_PtcM2C_RandomBossChangeLeaderNtf.Process(this);
        }
    }

    /// <summary>
    /// Notice that the player's own team has changed; the handler passes Data on to the document
    /// when it is present.
    /// </summary>
    class PtcM2C_RandomBossTeamChangeNtf : Protocol
    {
        public RandomBossTeamChangeData Data = new RandomBossTeamChangeData();

        public override uint GetProtoType()
        {
            return 39671u;
        }

        public override void Serialize(MemoryStream stream)
        {
            Serializer.Serialize(stream, Data);
        }

        public override void DeSerialize(MemoryStream stream)
        {
            Data = Serializer.Deserialize<RandomBossTeamChangeData>(stream);
        }

        public override void Process()
        {
            Process_PtcM2C_RandomBossTeamChangeNtf.Process(this);
        }
    }
    /// <summary>
    /// Scene change notice; its handler takes no action on the payload.
    /// </summary>
    class PtcM2C_RandomBossSceneChangeNtf : Protocol
    {
        public RandomBossSceneChangeData Data = new RandomBossSceneChangeData();

        public override uint GetProtoType()
        {
            return 37750u;
        }

        public override void Serialize(MemoryStream stream)
        {
            Serializer.Serialize(stream, Data);
        }

        public override void DeSerialize(MemoryStream stream)
        {
            Data = Serializer.Deserialize<RandomBossSceneChangeData>(stream);
        }

        public override void Process()
        {
            Process_PtcM2C_RandomBossSceneChangeNtf.Process(this);
        }
    }
    /// <summary>
    /// Scene end notice; the handler makes the document request the invite list again and does not
    /// read Data.
    /// </summary>
    class PtcM2C_RandomBossSceneEndNtf : Protocol
    {
        public RandomBossSceneEndData Data = new RandomBossSceneEndData();

        public override uint GetProtoType()
        {
            return 27832u;
        }

        public override void Serialize(MemoryStream stream)
        {
            Serializer.Serialize(stream, Data);
        }

        public override void DeSerialize(MemoryStream stream)
        {
            Data = Serializer.Deserialize<RandomBossSceneEndData>(stream);
        }

        public override void Process()
        {
            Process_PtcM2C_RandomBossSceneEndNtf.Process(this);
        }
    }
    /// <summary>
    /// Guild boss call in which the numeric request field picks the action on success: 1 shows a
    /// tip and 2 stores the remaining time.
    /// </summary>
    class RpcC2M_RandomGuildBossReq : Rpc
    {
        public RandomGuildBossRes oRes = null;
        public RandomGuildBossArg oArg = new RandomGuildBossArg();

        public override uint GetRpcType()
        {
            return 250u;
        }

        public override void Serialize(MemoryStream stream)
        {
            Serializer.Serialize(stream, this.oArg);
        }

        public override void DeSerialize(MemoryStream stream)
        {
            oRes = Serializer.Deserialize<RandomGuildBossRes>(stream);
        }

        public override void Process()
        {
            base.Process();
            Process_RpcC2M_RandomGuildBossReq.OnReply(this.oArg, this.oRes);
        }

        public override void OnTimeout(System.Object args)
        {
            Process_RpcC2M_RandomGuildBossReq.OnTimeout(this.oArg);
        }
    }

    /// <summary>
    /// Guild boss notice; the whole payload is handed to the document's RefreshNotice.
    /// </summary>
    class PtcM2C_RandomGuildBossNtf : Protocol
    {
        public RandomGuildBossData Data = new RandomGuildBossData();

        public override uint GetProtoType()
        {
            return 30502u;
        }

        public override void Serialize(MemoryStream stream)
        {
            Serializer.Serialize(stream, Data);
        }

        public override void DeSerialize(MemoryStream stream)
        {
            Data = Serializer.Deserialize<RandomGuildBossData>(stream);
        }

        public override void Process()
        {
            Process_PtcM2C_RandomGuildBossNtf.Process(this);
        }
    }
    class Process_RpcC2M_RandomBossRequest
    {
        /// <summary>
        /// Applies the reply to a random boss request, using the request kind and guild flag from
        /// the argument that was sent.
        /// </summary>
        public static void OnReply(RandomBossRequestArg oArg, RandomBossRequestRes oRes)
        {
            // Looked up once, before the null check, and shared by every branch below.
            XRandomBossDocument doc = XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID);
            // With no reply object, ERR_FAILED is shown as a tip and nothing else runs.
            if (null == oRes)
            {
                XSingleton <UiUtility >.singleton.ShowSystemTip(ErrorCode.ERR_FAILED, "fece00");
                return;
            }

            // Only ERR_SUCCESS reaches the per-request handling; any other code is shown directly
            // as a tip in the else branch.
            if (oRes.errorcode == ErrorCode.ERR_SUCCESS)
            {
                // isguildboss separates ordinary boss requests from guild ones; in the guild
                // branch only FetchInfo has an effect.
                if (!oArg.isguildboss)
                {
                    // LeaveTeamReq, KickTeam, ChangeLeader and any kind not listed succeed
                    // silently, with no change on the client.
                    switch (oArg.request)
                    {
                        case RandomBossReqType.RandomBoss_FetchInfo:
                            {
                                // bossinfos goes to the ordinary boss data here; the guild branch
                                // sends the same field to ReceiveBaseGuildBossData instead.
                                doc.ReceiveBaseRareBossData(oRes.bossinfos);
                            }
                            break;
                        case RandomBossReqType.RandomBoss_TeamInvite:
                            XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("TEAM_INVITE_SUCCESS"), "fece00");
                            break;
                        case RandomBossReqType.RandomBoss_TeamArgeeInvite:
                            {
                                // The scene id comes from the sent argument, not from the reply,
                                // so a successful accept leads straight to a request to enter that
                                // scene.
                                doc.ReqEnterBossScene(oArg.sceneid);
                            }
                            break;
                        case RandomBossReqType.RandomBoss_TeamInviteListInfo:
                            {
                                doc.OnInvitedListReq(oRes.invitelist);
                            }
                            break;
                        case RandomBossReqType.RandomBoss_TeamFetchSelfTeam:
                            {
                                doc.SelfTeamInfoReq(oRes.self);
                            }
                            break;
                        case RandomBossReqType.RandomBoss_TeamApply:
                            // A successful apply closes the invite view.
                            DlgBase<RandomBossTeamInviteView, RandomBossTeamInviteBehaviour>.singleton.SetVisible(false, true);
                            break;
                        case RandomBossReqType.RandomBoss_TeamIgnoreAll:
                            // Ignoring all invites and turning invites off both reset the pending
                            // invite count to 0.
                            doc.InvitedCount = 0;
                            break;
                        case RandomBossReqType.RandomBoss_TeamLeaveTeamReq:
                            break;
                        case RandomBossReqType.RandomBoss_TeamKickTeam:
                            break;
                        case RandomBossReqType.RandomBoss_TeamChangeLeader:
                            break;
                        case RandomBossReqType.RandomBoss_TeamCannotbeInvited:
                            doc.InvitedCount = 0;
                            break;
                        case RandomBossReqType.RandomBoss_TeamFetchTeamList:
                            {
                                // The reply's teams list feeds the team list shown in battle.
                                doc.TeamListInBattleReq(oRes.teams);
                            }
                            break;
                    }
                }
                else
                {
                    switch (oArg.request)
                    {
                        case RandomBossReqType.RandomBoss_FetchInfo:
                            {
                                doc.ReceiveBaseGuildBossData(oRes.bossinfos);
                            }
                            break;
                    }
                }
            }
            else
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.errorcode, "fece00");
            }
        }

        public static void OnTimeout(RandomBossRequestArg oArg)
        {
        }
    }
    class Process_PtcM2C_RandomBossTeamInvite
    {
        public static void Process(PtcM2C_RandomBossTeamInvite roPtc)
        {
            // Each incoming invite only triggers OnInviteComing; the invite contents are not read
            // here.
            XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID).OnInviteComing();
        }
    }
    class Process_PtcM2C_RandomBossChangeLeaderNtf
    {
        public static void Process(PtcM2C_RandomBossChangeLeaderNtf roPtc)
        {
            
        }
    }
    class Process_PtcM2C_RandomBossTeamChangeNtf
    {
        public static void Process(PtcM2C_RandomBossTeamChangeNtf roPtc)
        {
            // Data starts as a new object, so it can be null here only if DeSerialize has replaced
            // it with null.
            if(roPtc.Data != null)
                XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID).ReceiveSelfTeamState(roPtc.Data);
        }
    }
    class Process_PtcM2C_RandomBossSceneChangeNtf
    {
        public static void Process(PtcM2C_RandomBossSceneChangeNtf roPtc)
        {
            
        }
    }
    class Process_PtcM2C_RandomBossSceneEndNtf
    {
        public static void Process(PtcM2C_RandomBossSceneEndNtf roPtc)
        {
            // When a boss scene ends, the client asks the server for its invite list again.
            XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID).ReqInvitedList();
        }
    }
    class Process_RpcC2M_RandomGuildBossReq
    {
        public static void OnReply(RandomGuildBossArg oArg, RandomGuildBossRes oRes)
        {
            // Same null handling as the ordinary boss reply: a generic failure tip, then return.
            if (null == oRes)
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(ErrorCode.ERR_FAILED, "fece00");
                return;
            }

            if (oRes.errorcode == ErrorCode.ERR_SUCCESS)
            {
                XRandomBossDocument doc = XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID);
                // For example, a successful request of 1 shows the GUILD_SEND_FRIEND tip, 2 stores
                // oRes.lefttime, and any other value changes nothing.
                if(1 == oArg.request)
                {
                    XSingleton<UiUtility>.singleton.ShowSystemTip(XStringDefineProxy.GetString("GUILD_SEND_FRIEND"), "fece00");
                }
                else if(2 == oArg.request)
                {
                    doc.SetGuildBossLeftTime(oRes.lefttime);
                }
            }
            else
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.errorcode, "fece00");
            }
        }

        public static void OnTimeout(RandomGuildBossArg oArg)
        {
        }
    }
    class Process_PtcM2C_RandomGuildBossNtf
    {
        public static void Process(PtcM2C_RandomGuildBossNtf roPtc)
        {
            // The payload goes to RefreshNotice as received.
            XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID).RefreshNotice(roPtc.Data);
        }
    }
}
