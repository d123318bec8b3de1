/*
 * Reply and timeout handlers for the CloseTreasuresWindow RPC; both bodies are empty, so receiving
 * either has no effect on the client.
 */
using UnityEngine;
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient
{
    class Process_RpcC2M_CloseTreasuresWindow
    {
        public static void OnReply(CloseTreasuresWindowArg oArg, CloseTreasuresWindowRes oRes)
        {
        }

        public static void OnTimeout(CloseTreasuresWindowArg oArg)
        {

        }
    }
}
