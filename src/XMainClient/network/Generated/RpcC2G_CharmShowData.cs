/*
 * Sends an EmptyData request for this week's charm show data. DeSerialize decodes the
 * CharmShowData reply into oRes, and Process passes it to Process_RpcC2G_CharmShowData, which
 * feeds the week fashion show document.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 查询本周魅了一方数据。 
    /// </summary>
	internal class RpcC2G_CharmShowData : Rpc 
	{
		/// <summary>
		/// Holds the same number GetRpcType returns, 23865.
		/// </summary>
		public static uint s_rpcType = 23865u;
		public override uint GetRpcType()
		{
			return 23865u;
		}
		public EmptyData oArg = new EmptyData();
		public CharmShowData oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<EmptyData>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<CharmShowData>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2G_CharmShowData.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_CharmShowData.OnTimeout(this.oArg);
		}
	}
}
