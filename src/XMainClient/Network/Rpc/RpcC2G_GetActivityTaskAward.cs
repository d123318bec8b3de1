/*
 * Request and reply for an activity task award: XClientNetwork.Send serializes oArg, and on a
 * later Update the reply bytes are decoded into oRes and Process runs; with no reply, OnTimeout
 * runs once TimeOut passes.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	// Asks the game server for the award of a limited-time activity's finished task.
	internal class RpcC2G_GetActivityTaskAward : Rpc
	{
		public override uint GetRpcType()
		{
			return 61326U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<GetActivityTaskAwardArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<GetActivityTaskAwardRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2G_GetActivityTaskAward.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2G_GetActivityTaskAward.OnTimeout(this.oArg);
		}

		public GetActivityTaskAwardArg oArg = new GetActivityTaskAwardArg();

		/// <summary>
		/// Null until DeSerialize fills it.
		/// </summary>
		public GetActivityTaskAwardRes oRes;
	}
}
