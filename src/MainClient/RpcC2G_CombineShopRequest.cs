/*
 * Client request for the combine shop. Serialize writes oArg, and DeSerialize fills oRes from the
 * reply. Process then runs the base Rpc step before passing both to
 * Process_RpcC2G_CombineShopRequest.OnReply.
 */
using TALNEVEX;
using System.IO;
using ProtoBuf;
using XMainClient.UI;

namespace XMainClient
{
    internal class RpcC2G_CombineShopRequest : Rpc
	{
		public override uint GetRpcType()
		{
			return 42994U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<CombineShopRequestArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<CombineShopRequestRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2G_CombineShopRequest.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2G_CombineShopRequest.OnTimeout(this.oArg);
		}

		public CombineShopRequestArg oArg = new CombineShopRequestArg();

		/// <summary>
		/// oRes stays null until DeSerialize assigns the decoded reply.
		/// </summary>
		public CombineShopRequestRes oRes;
	}
}
