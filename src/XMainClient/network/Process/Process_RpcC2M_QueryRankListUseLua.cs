/*
 * Reply and timeout handlers for the QueryRankListUseLua RPC; both are empty and have no effect.
 */
using TALNEVEX;

namespace XMainClient
{
    class Process_RpcC2M_QueryRankListUseLua
    {
        public static void OnReply(QueryRankListLuaArg oArg, QueryRankListLuaRes oRes)
        {

        }

        public static void OnTimeout(QueryRankListLuaArg oArg)
        {
        }
    }
}
