using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	// The server sends the client into a scene (the hall after login, a boss's scene, back).
	internal class PtcG2C_EnterSceneNtf : Protocol
	{
		public override uint GetProtoType()
		{
			return 36417U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<EnterSceneData>(stream, this.Data);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<EnterSceneData>(stream);
		}

		public override void Process()
		{
			Process_PtcG2C_EnterSceneNtf.Process(this);
		}

		public EnterSceneData Data = new EnterSceneData();
	}
}
