/*
 * Outgoing gacha click protocol. The caller fills Data, and Serialize writes it with protobuf-net
 * under a fixed type number.
 */
using System;
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	internal class PtcC2G_GachaClicked : Protocol
	{
		public override uint GetProtoType()
		{
			return 45770U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<gachaclickinfo>(stream, this.Data);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<gachaclickinfo>(stream);
		}

		public override void Process()
		{
			// Calling Process always throws; incoming handling is not supported for this type.
			throw new Exception("Send only protocol can not call process");
		}

		public gachaclickinfo Data = new gachaclickinfo();
	}
}
