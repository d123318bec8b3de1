using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	// The first-pass rank of a top rune nest: the teams that passed it first, in order.
	internal class RpcC2M_TopDragonNestRank : Rpc
	{
		public override uint GetRpcType()
		{
			return 51748U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<TopDragonNestRankArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<TopDragonNestRankRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2M_TopDragonNestRank.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2M_TopDragonNestRank.OnTimeout(this.oArg);
		}

		public TopDragonNestRankArg oArg = new TopDragonNestRankArg();

		public TopDragonNestRankRes oRes;
	}
}
