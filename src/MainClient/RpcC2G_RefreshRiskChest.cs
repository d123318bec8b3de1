/*
 * Risk chest refresh request. The argument is an EmptyData instance, so the request carries no
 * fields of its own. DeSerialize fills oRes, and Process runs base processing before
 * Process_RpcC2G_RefreshRiskChest.OnReply.
 */
using TALNEVEX;
using System.IO;
using ProtoBuf;
using XMainClient.UI;

namespace XMainClient
{
    internal class RpcC2G_RefreshRiskChest : Rpc
	{
		public override uint GetRpcType()
		{
			return 60082U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<EmptyData>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<RefreshRiskChestRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2G_RefreshRiskChest.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2G_RefreshRiskChest.OnTimeout(this.oArg);
		}

		public EmptyData oArg = new EmptyData();

		/// <summary>
		/// oRes stays null until DeSerialize assigns the decoded reply.
		/// </summary>
		public RefreshRiskChestRes oRes;
	}
}
