/*
 * Gacha query request. oArg is serialized out, and the reply decodes into oRes. Process runs the
 * base step, then Process_RpcC2G_querygacha.OnReply.
 */
using TALNEVEX;
using System.IO;
using ProtoBuf;
using XMainClient.UI;

namespace XMainClient
{
    internal class RpcC2G_querygacha : Rpc
	{
		public override uint GetRpcType()
		{
			return 21623U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<GachaArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<GachaRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2G_querygacha.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2G_querygacha.OnTimeout(this.oArg);
		}

		public GachaArg oArg = new GachaArg();

		/// <summary>
		/// oRes may still be null when OnReply runs, and OnReply explicitly handles that case.
		/// </summary>
		public GachaRes oRes;
	}
}
