/*
 * Client side of a request/reply call: the caller fills oArg, which Serialize writes with
 * protobuf, and DeSerialize reads the reply into oRes. Process passes the argument and reply
 * together to the static handler, which takes no action, and OnTimeout passes only the argument.
 */
using System;
using System.IO;
using TALNEVEX;
using System.Diagnostics;
using XUtliPoolLib;
using ProtoBuf;

namespace XMainClient
{
    class RpcC2G_GetDailyDungeon : Rpc
    {
        public GetDailyDungeonRes oRes = null;
        public GetDailyDungeonArg oArg = new GetDailyDungeonArg();

        public override uint GetRpcType()
        {
            return 65447u;
        }

        public override void Serialize(MemoryStream stream)
        {
            Serializer.Serialize(stream, this.oArg);
        }

        public override void DeSerialize(MemoryStream stream)
        {
            oRes = Serializer.Deserialize<GetDailyDungeonRes>(stream);
        }

        public override void Process()
        {
            base.Process();
            // oArg is passed with oRes so the handler can match the reply to the request that was
            // sent.
            Process_RpcC2G_GetDailyDungeon.OnReply(this.oArg, this.oRes);
        }

        public override void OnTimeout(System.Object args)
        {
            Process_RpcC2G_GetDailyDungeon.OnTimeout(this.oArg);
        }
    }

    class Process_RpcC2G_GetDailyDungeon
    {
        public static void OnReply(GetDailyDungeonArg oArg, GetDailyDungeonRes oRes)
        {
        }

        //需要用到的Handler直接写在这里
        public static void OnTimeout(GetDailyDungeonArg oArg)
        {
        }
    }
}
