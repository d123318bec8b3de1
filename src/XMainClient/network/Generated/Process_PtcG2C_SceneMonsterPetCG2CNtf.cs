/*
 * Called by PtcG2C_SceneMonsterPetCG2CNtf.Process with the decoded message object; the method body
 * is empty.
 */
using IFix.Core;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
namespace XMainClient
{
    /// <summary>
    /// 广播怪物所属玩家发生变化 
    /// </summary>
	internal class Process_PtcG2C_SceneMonsterPetCG2CNtf
	{
		[XID(18134)]
		public static void Process(PtcG2C_SceneMonsterPetCG2CNtf roPtc)
		{
		}
	}
}
