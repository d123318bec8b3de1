/*
 * A send-only protocol: XClientNetwork.Send serializes Data with protobuf and hands the bytes to
 * the server under type 48601.
 */
using System;
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	// Asks the server to take the player into a scene.
	internal class PtcC2G_EnterSceneReq : Protocol
	{
		public override uint GetProtoType()
		{
			return 48601U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<EnterSceneReq>(stream, this.Data);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<EnterSceneReq>(stream);
		}

		public override void Process()
		{
			// Only incoming notifications are processed, so registering this type for
			// notifications would make XClientNetwork.Update throw here.
			throw new Exception("Send only protocol can not call process");
		}

		/// <summary>
		/// Created non-null so callers can set sceneID right after construction.
		/// </summary>
		public EnterSceneReq Data = new EnterSceneReq();
	}
}
