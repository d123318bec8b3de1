/*
 * Equipment reforge request. Serialize encodes oArg, and DeSerialize decodes oRes. Process calls
 * base.Process before Process_RpcC2G_EquipReforge.OnReply with both.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	internal class RpcC2G_EquipReforge : Rpc
	{
		public override uint GetRpcType()
		{
			return 32191U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<EquipReforgeArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<EquipReforgeRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2G_EquipReforge.OnReply(this.oArg, this.oRes);
		}

		public override void OnTimeout(object args)
		{
			Process_RpcC2G_EquipReforge.OnTimeout(this.oArg);
		}

		public EquipReforgeArg oArg = new EquipReforgeArg();

		/// <summary>
		/// oRes remains null until the reply is decoded.
		/// </summary>
		public EquipReforgeRes oRes;
	}
}
