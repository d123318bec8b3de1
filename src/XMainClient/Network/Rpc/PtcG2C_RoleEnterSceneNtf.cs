using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	// The server tells the client that another role has come into the scene.
	internal class PtcG2C_RoleEnterSceneNtf : Protocol
	{
		public override uint GetProtoType()
		{
			return 36419U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<SceneRoleData>(stream, this.Data);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<SceneRoleData>(stream);
		}

		public override void Process()
		{
			Process_PtcG2C_RoleEnterSceneNtf.Process(this);
		}

		public SceneRoleData Data = new SceneRoleData();
	}
}
