/*
 * Item inherit request. Serialize encodes oArg, and DeSerialize decodes oRes. Process calls the
 * base first and then Process_RpcC2G_ItemInherit.OnReply with both.
 */
using TALNEVEX;
using System.IO;
using ProtoBuf;
using XMainClient.UI;

namespace XMainClient
{
    internal class RpcC2G_ItemInherit : Rpc
	{
		public override uint GetRpcType()
		{
			return 16830U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<ItemInheritArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<ItemInheritRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2G_ItemInherit.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2G_ItemInherit.OnTimeout(this.oArg);
		}

		public ItemInheritArg oArg = new ItemInheritArg();

		/// <summary>
		/// oRes has no default; it is set only by DeSerialize.
		/// </summary>
		public ItemInheritRes oRes;
	}
}
