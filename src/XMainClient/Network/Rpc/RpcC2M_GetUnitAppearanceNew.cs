/*
 * Requests a unit's appearance as RPC type 47102; the reply is decoded into oRes and passed with
 * the original oArg to Process_RpcC2M_GetUnitAppearanceNew.OnReply.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;

namespace XMainClient
{
	internal class RpcC2M_GetUnitAppearanceNew : Rpc
	{
		public override uint GetRpcType()
		{
			return 47102U;
		}

		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<GetUnitAppearanceArg>(stream, this.oArg);
		}

		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<GetUnitAppearanceRes>(stream);
		}

		public override void Process()
		{
			base.Process();
			Process_RpcC2M_GetUnitAppearanceNew.OnReply(this.oArg, this.oRes);
		}

		/// <summary>
		/// Called from XClientNetwork.Update when no reply came within TimeOut; args is ignored.
		/// </summary>
		public override void OnTimeout(object args)
		{
			Process_RpcC2M_GetUnitAppearanceNew.OnTimeout(this.oArg);
		}

		public GetUnitAppearanceArg oArg = new GetUnitAppearanceArg();

		public GetUnitAppearanceRes oRes;
	}
}
