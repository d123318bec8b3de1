/*
 * Dragon soul skill request. oArg is encoded outward, and DeSerialize fills oRes. After base Rpc
 * processing, Process hands both to Process_RpcC2G_DragonSoulSkill.OnReply.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	internal class RpcC2G_DragonSoulSkill : Rpc
	{
		public override uint GetRpcType()
		{
			return 19634U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<DragonSoulSkillArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<DragonSoulSkillRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2G_DragonSoulSkill.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2G_DragonSoulSkill.OnTimeout(this.oArg);
		}

		public DragonSoulSkillArg oArg = new DragonSoulSkillArg();

		/// <summary>
		/// oRes has no initial value; DeSerialize sets it.
		/// </summary>
		public DragonSoulSkillRes oRes;
	}
}
