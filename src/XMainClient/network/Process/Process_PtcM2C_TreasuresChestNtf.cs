/*
 * Process receives the PtcM2C_TreasuresChestNtf packet; its body is empty, so it has no effect.
 */
using UnityEngine;
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient
{
    class Process_PtcM2C_TreasuresChestNtf
    {
        public static void Process(PtcM2C_TreasuresChestNtf roPtc)
        {
        }
    }
}
