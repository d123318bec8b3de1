/*
 * Sends a RegionArg and decodes a RegionRes into oRes. Process forwards both to
 * Process_RpcC2G_RegionSet, which shows the error and opens the ranking dialog on success.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 查询是否能重名以及设置换区
    /// </summary>
	internal class RpcC2G_RegionSet : Rpc 
	{
		/// <summary>
		/// Holds the same number GetRpcType returns, 59812.
		/// </summary>
		public static uint s_rpcType = 59812u;
		public override uint GetRpcType()
		{
			return 59812u;
		}
		public RegionArg oArg = new RegionArg();
		public RegionRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<RegionArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<RegionRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2G_RegionSet.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_RegionSet.OnTimeout(this.oArg);
		}
	}
}
