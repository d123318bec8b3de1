/*
 * Carries FollowerSkillPara follower skill data. DeSerialize stores the decoded message in Data,
 * and Process hands the protocol to Process_PtcG2C_FollowerSkillSyn, which forwards Data to the
 * monster pet document.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 数据通知 
    /// 技能相关
    /// 技能CD、开启技能（几次之后会触发变异，变异之后受到再多次攻击才会触发开大）、释放技能次数、使用其他宠物技能次数和使用跟随技能次数
    /// </summary>
	internal class PtcG2C_FollowerSkillSyn : Protocol 
	{
		/// <summary>
		/// Returns 27545; this class has no static s_protoType copy of the id.
		/// </summary>
		public override uint GetProtoType()
		{
			return 27545u;
		}
		public FollowerSkillPara Data = new FollowerSkillPara();
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<FollowerSkillPara>(stream, this.Data);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<FollowerSkillPara>(stream);
		}
		public override void Process()
		{
			Process_PtcG2C_FollowerSkillSyn.Process(this);
		}
	}
}
