/*
 * Called by PtcM2C_TreasuresInfoNtf.Process with the decoded message; the method body is empty.
 */
using IFix.Core;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
namespace XMainClient
{
    /// <summary>
    /// 通知寻宝可操作信息、剩余体力 
    /// </summary>
	internal class Process_PtcM2C_TreasuresInfoNtf
	{
		[XID(65101)]
		public static void Process(PtcM2C_TreasuresInfoNtf roPtc)
		{
		}
	}
}
