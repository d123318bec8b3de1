/*
 * Receives each decoded PtcG2C_ChangeNameNickIdNtf from that protocol's Process method; the method
 * body is empty.
 */
using IFix.Core;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
namespace XMainClient
{
    /// <summary>
    /// 修改昵称 
    /// </summary>
	internal class Process_PtcG2C_ChangeNameNickIdNtf
	{
		[XID(15977)]
		public static void Process(PtcG2C_ChangeNameNickIdNtf roPtc)
		{
		}
	}
}
