/*
 * RPC wrapper for profession challenge rank info. oArg is written with protobuf-net and the reply
 * is read into oRes. Process calls the base before forwarding the pair to
 * Process_RpcC2M_GetProfessionChallengeRankInfo.OnReply, and both the reply handler and the
 * timeout handler are empty.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;


namespace XMainClient
{
    class RpcC2M_GetProfessionChallengeRankInfo : Rpc
    {
        public TALNEVEX.GetProfessionChallengeRankInfoRes oRes;
        /// <summary>
        /// Allocated up front so the caller can set request fields directly.
        /// </summary>
        public TALNEVEX.GetProfessionChallengeRankInfoArg oArg = new TALNEVEX.GetProfessionChallengeRankInfoArg();

        public override uint GetRpcType()
        {
            return 49626u;
        }

        public override void Serialize(System.IO.MemoryStream stream)
        {
            ProtoBuf.Serializer.Serialize(stream, oArg);
        }

        public override void DeSerialize(System.IO.MemoryStream stream)
        {
            // Deserialize builds a fresh GetProfessionChallengeRankInfoRes from the stream and
            // replaces any earlier oRes.
            oRes = ProtoBuf.Serializer.Deserialize<TALNEVEX.GetProfessionChallengeRankInfoRes>(stream);
        }

        public override void Process()
		{
			base.Process();
            Process_RpcC2M_GetProfessionChallengeRankInfo.OnReply(oArg, oRes);
        }

        public override void OnTimeout(object args)
        {
            Process_RpcC2M_GetProfessionChallengeRankInfo.OnTimeout(oArg);
        }
    }

    class Process_RpcC2M_GetProfessionChallengeRankInfo 
    {
        public static void OnReply(TALNEVEX.GetProfessionChallengeRankInfoArg oArg, TALNEVEX.GetProfessionChallengeRankInfoRes oRes)
        {

        }
        public static void OnTimeout(TALNEVEX.GetProfessionChallengeRankInfoArg oArg)
        {

        }
    }
}
