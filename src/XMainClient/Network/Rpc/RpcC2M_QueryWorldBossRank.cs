using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	// A rank list of the world boss (a RankeType.WorldBoss* type).
	internal class RpcC2M_QueryWorldBossRank : Rpc
	{
		public override uint GetRpcType()
		{
			return 48603U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<ClientQueryRankListArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<ClientQueryRankListRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2M_QueryWorldBossRank.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2M_QueryWorldBossRank.OnTimeout(this.oArg);
		}

		public ClientQueryRankListArg oArg = new ClientQueryRankListArg();

		public ClientQueryRankListRes oRes;
	}
}
