/*
 * Sends an EmptyData sign-up request and decodes an ErrorInfo reply. Process forwards it to
 * Process_RpcC2G_CharmShowJoin, where errorno decides between a tip and the success callback.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 报名。 
    /// </summary>
	internal class RpcC2G_CharmShowJoin : Rpc 
	{
		/// <summary>
		/// Holds the same number GetRpcType returns, 20254.
		/// </summary>
		public static uint s_rpcType = 20254u;
		public override uint GetRpcType()
		{
			return 20254u;
		}
		public EmptyData oArg = new EmptyData();
		public ErrorInfo oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<EmptyData>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<ErrorInfo>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2G_CharmShowJoin.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_CharmShowJoin.OnTimeout(this.oArg);
		}
	}
}
