using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	// The server tells the client that another role has gone from the scene.
	internal class PtcG2C_RoleLeaveSceneNtf : Protocol
	{
		public override uint GetProtoType()
		{
			return 36420U;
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
			Process_PtcG2C_RoleLeaveSceneNtf.Process(this);
		}

		public SceneRoleData Data = new SceneRoleData();
	}
}
