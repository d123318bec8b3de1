/*
 * RPC wrapper that fetches the profession challenge rank count. It protobuf-encodes oArg, decodes
 * GetProfessionChallengeRankCountRes into oRes, and forwards the reply and any timeout to
 * Process_RpcC2G_GetProfessionChallengeRankCount. Those handlers are empty, so no client state
 * changes.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;


namespace XMainClient
{
    class RpcC2G_GetProfessionChallengeRankCount : Rpc
    {
        /// <summary>
        /// Stays null until a reply is decoded.
        /// </summary>
        public TALNEVEX.GetProfessionChallengeRankCountRes oRes;
        public TALNEVEX.GetProfessionChallengeRankCountArg oArg = new TALNEVEX.GetProfessionChallengeRankCountArg();

        public override uint GetRpcType()
        {
            // Constant type id returned to the Rpc base class.
            return 51011u;
        }

        public override void Serialize(System.IO.MemoryStream stream)
        {
            ProtoBuf.Serializer.Serialize(stream, oArg);
        }

        public override void DeSerialize(System.IO.MemoryStream stream)
        {
            oRes = ProtoBuf.Serializer.Deserialize<TALNEVEX.GetProfessionChallengeRankCountRes>(stream);
        }

        public override void Process()
		{
			base.Process();
            Process_RpcC2G_GetProfessionChallengeRankCount.OnReply(oArg, oRes);
        }

        public override void OnTimeout(object args)
        {
            // The timeout path passes only oArg, since there is no reply to forward.
            Process_RpcC2G_GetProfessionChallengeRankCount.OnTimeout(oArg);
        }
    }

    class Process_RpcC2G_GetProfessionChallengeRankCount 
    {
        public static void OnReply(TALNEVEX.GetProfessionChallengeRankCountArg oArg, TALNEVEX.GetProfessionChallengeRankCountRes oRes)
        {

        }
        public static void OnTimeout(TALNEVEX.GetProfessionChallengeRankCountArg oArg)
        {

        }
    }
}
