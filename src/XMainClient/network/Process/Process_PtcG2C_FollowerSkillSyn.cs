/*
 * Forwards the decoded FollowerSkillPara to XMonsterPetDocument.Doc.RefreshProcessAndCDInfo
 * unchanged. The document, not this handler, applies the follower skill data.
 */
using IFix.Core;
using TALNEVEX;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
namespace XMainClient
{
    /// <summary>
    /// 数据通知 
    /// 技能相关
    /// 技能CD、开启技能（几次之后会触发变异，变异之后受到再多次攻击才会触发开大）、释放技能次数、使用其他宠物技能次数和使用跟随技能次数
    /// </summary>
	internal class Process_PtcG2C_FollowerSkillSyn
	{
		[XID(12338)]
		public static void Process(PtcG2C_FollowerSkillSyn roPtc)
		{
			XMonsterPetDocument.Doc.RefreshProcessAndCDInfo(roPtc.Data);
		}
	}
}
