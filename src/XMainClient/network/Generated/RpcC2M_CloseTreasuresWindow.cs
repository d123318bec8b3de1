/*
 * Sends a CloseTreasuresWindowArg and decodes a CloseTreasuresWindowRes into oRes. Process calls
 * the base handling, then Process_RpcC2M_CloseTreasuresWindow.OnReply, and a timeout calls that
 * class's OnTimeout with the request.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 关闭寻宝界面 
    /// </summary>
	internal class RpcC2M_CloseTreasuresWindow : Rpc 
	{
		public override uint GetRpcType()
		{
			// The id 56626 is returned only here; this class has no s_rpcType field.
			return 56626u;
		}
		public CloseTreasuresWindowArg oArg = new CloseTreasuresWindowArg();
		public CloseTreasuresWindowRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<CloseTreasuresWindowArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<CloseTreasuresWindowRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2M_CloseTreasuresWindow.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2M_CloseTreasuresWindow.OnTimeout(this.oArg);
		}
	}
}
