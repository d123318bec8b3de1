/*
 * Incoming guild fishing update. DeSerialize decodes a GuildFishInfo into Data, and Process hands
 * the protocol to Process_PtcM2C_UpdateGuildFishInfo, which reads Data.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	internal class PtcM2C_UpdateGuildFishInfo : Protocol
	{
		public override uint GetProtoType()
		{
			return 29709U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<GuildFishInfo>(stream, this.Data);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<GuildFishInfo>(stream);
		}

		public override void Process()
		{
			Process_PtcM2C_UpdateGuildFishInfo.Process(this);
		}

		/// <summary>
		/// Data is replaced wholesale by DeSerialize; readers should take it after decoding.
		/// </summary>
		public GuildFishInfo Data = new GuildFishInfo();
	}
}
