/*
 * Sends an EmptyData request for the vote data behind the PK picture. The CharmShowPkRes reply
 * goes into oRes and is passed by Process to Process_RpcC2M_CharmShowPkChange.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 投完票点击对战图，服务器给投票数据。 
    /// </summary>
	internal class RpcC2M_CharmShowPkChange : Rpc 
	{
		/// <summary>
		/// Holds the same number GetRpcType returns, 57599.
		/// </summary>
		public static uint s_rpcType = 57599u;
		public override uint GetRpcType()
		{
			return 57599u;
		}
		public EmptyData oArg = new EmptyData();
		public CharmShowPkRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<EmptyData>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<CharmShowPkRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2M_CharmShowPkChange.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2M_CharmShowPkChange.OnTimeout(this.oArg);
		}
	}
}
