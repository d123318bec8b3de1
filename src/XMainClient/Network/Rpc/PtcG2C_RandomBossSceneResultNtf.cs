using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	// A random boss scene's result, as the server sends it when the battle ends.
	internal class PtcG2C_RandomBossSceneResultNtf : Protocol
	{
		public override uint GetProtoType()
		{
			return 36418U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<RandomBossSceneResult>(stream, this.Data);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<RandomBossSceneResult>(stream);
		}

		public override void Process()
		{
			Process_PtcG2C_RandomBossSceneResultNtf.Process(this);
		}

		public RandomBossSceneResult Data = new RandomBossSceneResult();
	}
}
