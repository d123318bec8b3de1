/*
 * Sends a ShadowCatOperationArg and decodes a ShadowCatOperationRes into oRes. Process and
 * OnTimeout forward to the two hooks of Process_RpcC2G_ShadowCatOperation.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 影子猫相关的操作 
    /// </summary>
	internal class RpcC2G_ShadowCatOperation : Rpc 
	{
		public override uint GetRpcType()
		{
			// The id 47690 is returned only here; this class has no s_rpcType field.
			return 47690u;
		}
		public ShadowCatOperationArg oArg = new ShadowCatOperationArg();
		public ShadowCatOperationRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<ShadowCatOperationArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<ShadowCatOperationRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2G_ShadowCatOperation.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_ShadowCatOperation.OnTimeout(this.oArg);
		}
	}
}
