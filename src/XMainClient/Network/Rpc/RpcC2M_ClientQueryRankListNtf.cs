/*
 * Carries a rank list query: XWorldBossDocument.ReqRankData fills RankType and TimeStamp and sends
 * it, and the decoded reply goes to Process_RpcC2M_ClientQueryRankListNtf.OnReply.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	internal class RpcC2M_ClientQueryRankListNtf : Rpc
	{
		public override uint GetRpcType()
		{
			return 47101U;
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
			Process_RpcC2M_ClientQueryRankListNtf.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2M_ClientQueryRankListNtf.OnTimeout(this.oArg);
		}

		/// <summary>
		/// Each query builds a new instance, since Send keeps this object pending until its reply.
		/// </summary>
		public ClientQueryRankListArg oArg = new ClientQueryRankListArg();

		public ClientQueryRankListRes oRes;
	}
}
