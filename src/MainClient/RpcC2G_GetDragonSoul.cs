/*
 * Dragon soul info request. Serialize writes oArg, and DeSerialize reads the reply into oRes.
 * Process performs base Rpc work before calling Process_RpcC2G_GetDragonSoul.OnReply.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	internal class RpcC2G_GetDragonSoul : Rpc
	{
		public override uint GetRpcType()
		{
			return 17355U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<GetDragonSoulArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<GetDragonSoulRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2G_GetDragonSoul.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2G_GetDragonSoul.OnTimeout(this.oArg);
		}

		public GetDragonSoulArg oArg = new GetDragonSoulArg();

		/// <summary>
		/// oRes starts null; only DeSerialize sets it, and the timeout path never reads it.
		/// </summary>
		public GetDragonSoulRes oRes;
	}
}
