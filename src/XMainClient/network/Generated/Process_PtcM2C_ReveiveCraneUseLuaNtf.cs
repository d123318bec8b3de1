/*
 * Called by PtcM2C_ReveiveCraneUseLuaNtf.Process with the decoded notification object; the method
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
    /// 移动端入纸鹤Lua序列化数据 
    /// </summary>
	internal class Process_PtcM2C_ReveiveCraneUseLuaNtf
	{
		[XID(12304)]
		public static void Process(PtcM2C_ReveiveCraneUseLuaNtf roPtc)
		{
		}
	}
}
