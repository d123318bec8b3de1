/*
 * Recruit request. The caller fills oArg for Serialize, and DeSerialize decodes oRes. Process runs
 * the base step before giving both to Process_RpcC2G_RecruitRequest.OnReply.
 */
using TALNEVEX;
using System.IO;
using ProtoBuf;
using XMainClient.UI;

namespace XMainClient
{
    internal class RpcC2G_RecruitRequest : Rpc
	{
		public override uint GetRpcType()
		{
			return 6346U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<RecruitRequestArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<RecruitRequestRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2G_RecruitRequest.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2G_RecruitRequest.OnTimeout(this.oArg);
		}

		public RecruitRequestArg oArg = new RecruitRequestArg();

		/// <summary>
		/// oRes is null until a reply is decoded.
		/// </summary>
		public RecruitRequestRes oRes;
	}
}
