/*
 * Dragon soul operator request. The caller sets oArg, which Serialize encodes, and the reply
 * decodes into oRes. Process runs base processing first, then calls
 * Process_RpcC2G_DragonSoulOperator.OnReply.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	internal class RpcC2G_DragonSoulOperator : Rpc
	{
		public override uint GetRpcType()
		{
			return 23166U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<DragonSoulOperatorArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<DragonSoulOperatorRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2G_DragonSoulOperator.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2G_DragonSoulOperator.OnTimeout(this.oArg);
		}

		public DragonSoulOperatorArg oArg = new DragonSoulOperatorArg();

		/// <summary>
		/// oRes is null until a reply is decoded; the timeout path passes only oArg.
		/// </summary>
		public DragonSoulOperatorRes oRes;
	}
}
