/*
 * New dragon top info request. oArg is encoded with protobuf-net, and the reply fills oRes.
 * Process runs base processing, then Process_RpcC2G_GetNewDragonTopInfo.OnReply, which checks
 * oRes.ret.
 */
using TALNEVEX;
using System.IO;
using ProtoBuf;
using XMainClient.UI;

namespace XMainClient
{
    internal class RpcC2G_GetNewDragonTopInfo : Rpc
	{
		public override uint GetRpcType()
		{
			return 15642U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<GetNewDragonTopInfoArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<GetNewDragonTopInfoRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2G_GetNewDragonTopInfo.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2G_GetNewDragonTopInfo.OnTimeout(this.oArg);
		}

		public GetNewDragonTopInfoArg oArg = new GetNewDragonTopInfoArg();

		/// <summary>
		/// oRes is null until DeSerialize runs; OnReply reads its ret field directly.
		/// </summary>
		public GetNewDragonTopInfoRes oRes;
	}
}
