/*
 * Dragon nest donate request. Serialize encodes oArg, and DeSerialize decodes oRes. Process runs
 * base processing before handing both to Process_RpcC2M_TopDragonNestDonate.OnReply.
 */
using TALNEVEX;
using System.IO;
using ProtoBuf;
using XMainClient.UI;

namespace XMainClient
{
    internal class RpcC2M_TopDragonNestDonate : Rpc
	{
		public override uint GetRpcType()
		{
			return 17747U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<TopDragonNestDonateArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<TopDragonNestDonateRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2M_TopDragonNestDonate.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2M_TopDragonNestDonate.OnTimeout(this.oArg);
		}

		public TopDragonNestDonateArg oArg = new TopDragonNestDonateArg();

		/// <summary>
		/// oRes is null until DeSerialize sets it; the timeout path passes only oArg.
		/// </summary>
		public TopDragonNestDonateRes oRes;
	}
}
