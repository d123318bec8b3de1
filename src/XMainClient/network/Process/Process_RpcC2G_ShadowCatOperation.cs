/*
 * Reply and timeout handlers for the ShadowCatOperation RPC; both bodies are empty, so neither a
 * reply nor a timeout has any effect.
 */
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient
{
    class Process_RpcC2G_ShadowCatOperation
    {
        public static void OnReply(ShadowCatOperationArg oArg, ShadowCatOperationRes oRes)
        {
            
        }

        public static void OnTimeout(ShadowCatOperationArg oArg)
        {

        }
    }
}
