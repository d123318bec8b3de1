/*
 * Reply and timeout handlers for the HuanleCardRequest RPC; both bodies are empty, so neither has
 * any effect.
 */
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient
{
    class Process_RpcC2G_HuanleCardRequest
    {
        public static void OnReply(HuanleCardRequestArg oArg, HuanleCardRequestRes oRes)
        {

        }

        public static void OnTimeout(HuanleCardRequestArg oArg)
        {

        }
    }
}
