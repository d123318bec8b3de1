/*
 * RPC wrapper for buying profession challenge count. The request in oArg is protobuf-encoded and
 * the reply is decoded into oRes. Process and OnTimeout route to static handlers in
 * Process_RpcC2G_BuyProfessionChallengeCount, which take no action on either.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;


namespace XMainClient
{
    class RpcC2G_BuyProfessionChallengeCount : Rpc
    {
        public TALNEVEX.BuyProfessionChallengeCountRes oRes;
        /// <summary>
        /// Created together with the wrapper, so callers fill its fields before the request is
        /// serialized.
        /// </summary>
        public TALNEVEX.BuyProfessionChallengeCountArg oArg = new TALNEVEX.BuyProfessionChallengeCountArg();

        public override uint GetRpcType()
        {
            return 32625u;
        }

        public override void Serialize(System.IO.MemoryStream stream)
        {
            ProtoBuf.Serializer.Serialize(stream, oArg);
        }

        public override void DeSerialize(System.IO.MemoryStream stream)
        {
            oRes = ProtoBuf.Serializer.Deserialize<TALNEVEX.BuyProfessionChallengeCountRes>(stream);
        }

        public override void Process()
		{
			base.Process();
            // base.Process runs first, and the handler then receives both the original request and
            // the decoded reply.
            Process_RpcC2G_BuyProfessionChallengeCount.OnReply(oArg, oRes);
        }

        public override void OnTimeout(object args)
        {
            Process_RpcC2G_BuyProfessionChallengeCount.OnTimeout(oArg);
        }
    }

    class Process_RpcC2G_BuyProfessionChallengeCount 
    {
        public static void OnReply(TALNEVEX.BuyProfessionChallengeCountArg oArg, TALNEVEX.BuyProfessionChallengeCountRes oRes)
        {

        }
        public static void OnTimeout(TALNEVEX.BuyProfessionChallengeCountArg oArg)
        {

        }
    }
}
