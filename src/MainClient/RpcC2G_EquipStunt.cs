/*
 * Equipment stunt request. oArg goes out through Serialize, and oRes comes back through
 * DeSerialize. Process runs the base step and then passes both to
 * Process_RpcC2G_EquipStunt.OnReply.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	internal class RpcC2G_EquipStunt : Rpc
	{
		public override uint GetRpcType()
		{
			return 37547U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<EquipStuntArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<EquipStuntRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2G_EquipStunt.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2G_EquipStunt.OnTimeout(this.oArg);
		}

		public EquipStuntArg oArg = new EquipStuntArg();

		/// <summary>
		/// oRes is null until DeSerialize assigns it.
		/// </summary>
		public EquipStuntRes oRes;
	}
}
