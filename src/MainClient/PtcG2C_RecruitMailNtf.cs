/*
 * Incoming recruit mail notification. DeSerialize decodes a RecruitMailData into Data, and Process
 * forwards the protocol to Process_PtcG2C_RecruitMailNtf.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	internal class PtcG2C_RecruitMailNtf : Protocol
	{
		public override uint GetProtoType()
		{
			return 5201U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<RecruitMailData>(stream, this.Data);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<RecruitMailData>(stream);
		}

		public override void Process()
		{
			Process_PtcG2C_RecruitMailNtf.Process(this);
		}

		/// <summary>
		/// Data begins as an empty instance and is replaced on each DeSerialize.
		/// </summary>
		public RecruitMailData Data = new RecruitMailData();
	}
}
