/*
 * Client side of a request/reply call: the caller fills oArg, Serialize writes it to the stream
 * with protobuf, and DeSerialize reads the reply into oRes. Process then passes both objects to
 * the static handler, and OnTimeout passes only the argument.
 */
using System;
using System.IO;
using TALNEVEX;
using System.Diagnostics;
using XUtliPoolLib;
using ProtoBuf;

namespace XMainClient
{
    class RpcC2G_NSelectOne : Rpc
    {
        /// <summary>
        /// Stays null until DeSerialize has run, so the handler can receive null.
        /// </summary>
        public NSelectOneRes oRes = null;
        public NSelectOneArg oArg = new NSelectOneArg();

        public override uint GetRpcType()
        {
            return 38827u;
        }

        public override void Serialize(MemoryStream stream)
        {
            Serializer.Serialize(stream, this.oArg);
        }

        public override void DeSerialize(MemoryStream stream)
        {
            oRes = Serializer.Deserialize<NSelectOneRes>(stream);
        }

        public override void Process()
        {
            base.Process();
            Process_RpcC2G_NSelectOne.OnReply(this.oArg, this.oRes);
        }

        public override void OnTimeout(System.Object args)
        {
            Process_RpcC2G_NSelectOne.OnTimeout(this.oArg);
        }
    }

    class Process_RpcC2G_NSelectOne
    {
        public static void OnReply(NSelectOneArg oArg, NSelectOneRes oRes)
        {
        }

        //需要用到的Handler直接写在这里
        public static void OnTimeout(NSelectOneArg oArg)
        {
        }
    }
}
