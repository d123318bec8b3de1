/*
 * Sends a SpriteAdvanceArg as RPC type 47105 and routes the protobuf reply to
 * Process_RpcC2G_SpriteAdvance.OnReply; a timeout passes on only the original argument.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	internal class RpcC2G_SpriteAdvance : Rpc
	{
		public override uint GetRpcType()
		{
			return 47105U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<SpriteAdvanceArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<SpriteAdvanceRes>(stream);
		}

		public override void Process()
		{
			// The base Rpc's processing runs before the game's reply handler.
			base.Process();
			Process_RpcC2G_SpriteAdvance.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2G_SpriteAdvance.OnTimeout(this.oArg);
		}

		public SpriteAdvanceArg oArg = new SpriteAdvanceArg();

		public SpriteAdvanceRes oRes;
	}
}
