/*
 * Called by PtcM2C_TreasuresChestNtf.Process with the decoded message; the method body is empty.
 */
using IFix.Core;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
namespace XMainClient
{
    /// <summary>
    /// 通知寻宝宝箱内容、次数 
    /// </summary>
	internal class Process_PtcM2C_TreasuresChestNtf
	{
		[XID(53664)]
		public static void Process(PtcM2C_TreasuresChestNtf roPtc)
		{
		}
	}
}
