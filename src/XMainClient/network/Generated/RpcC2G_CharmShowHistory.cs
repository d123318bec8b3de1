/*
 * Sends an EmptyData request for this month's charm show history. The CharmShowHistoryRes reply is
 * decoded into oRes and passed by Process to Process_RpcC2G_CharmShowHistory.OnReply.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 查询本月历史。 
    /// </summary>
	internal class RpcC2G_CharmShowHistory : Rpc 
	{
		public static uint s_rpcType = 45223u;
		public override uint GetRpcType()
		{
			return 45223u;
		}
		public EmptyData oArg = new EmptyData();
		public CharmShowHistoryRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<EmptyData>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<CharmShowHistoryRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2G_CharmShowHistory.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			// The timeout path drops the args object and gives the handler only the request.
			Process_RpcC2G_CharmShowHistory.OnTimeout(this.oArg);
		}
	}
}
