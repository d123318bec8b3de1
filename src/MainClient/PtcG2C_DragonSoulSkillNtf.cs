/*
 * Incoming dragon soul skill notification. DeSerialize replaces Data with the decoded
 * DragonSoulSkillPtc, and Process hands the whole protocol to Process_PtcG2C_DragonSoulSkillNtf.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	internal class PtcG2C_DragonSoulSkillNtf : Protocol
	{
		public override uint GetProtoType()
		{
			return 39492U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<DragonSoulSkillPtc>(stream, this.Data);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<DragonSoulSkillPtc>(stream);
		}

		public override void Process()
		{
			Process_PtcG2C_DragonSoulSkillNtf.Process(this);
		}

		/// <summary>
		/// Data starts non-null, so Serialize works even before any decode.
		/// </summary>
		public DragonSoulSkillPtc Data = new DragonSoulSkillPtc();
	}
}
