/*
 * Sends a TreasureHuntOperArg and decodes a TreasureHuntOperRes into oRes. Process forwards both
 * to Process_RpcC2M_TreasureHuntOper.OnReply, and OnTimeout forwards just the request.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 寻宝 
    /// </summary>
	internal class RpcC2M_TreasureHuntOper : Rpc 
	{
		public override uint GetRpcType()
		{
			// The id 60798 exists only here; this class has no static s_rpcType copy.
			return 60798u;
		}
		public TreasureHuntOperArg oArg = new TreasureHuntOperArg();
		public TreasureHuntOperRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<TreasureHuntOperArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<TreasureHuntOperRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2M_TreasureHuntOper.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2M_TreasureHuntOper.OnTimeout(this.oArg);
		}
	}
}
