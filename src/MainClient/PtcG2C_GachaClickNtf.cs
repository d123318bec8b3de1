/*
 * Incoming gacha click notification. DeSerialize swaps Data for the decoded click_notify_info, and
 * Process passes this instance to Process_PtcG2C_GachaClickNtf.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	internal class PtcG2C_GachaClickNtf : Protocol
	{
		public override uint GetProtoType()
		{
			return 54851U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<click_notify_info>(stream, this.Data);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<click_notify_info>(stream);
		}

		public override void Process()
		{
			Process_PtcG2C_GachaClickNtf.Process(this);
		}

		/// <summary>
		/// Data is replaced, not merged, on each DeSerialize.
		/// </summary>
		public click_notify_info Data = new click_notify_info();
	}
}
