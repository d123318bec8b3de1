/*
 * Sends an EmptyData request asking whether the region can be changed this month. The RegionGetRes
 * reply goes into oRes, and Process passes it to Process_RpcC2G_RegionGet.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 查询本月是否能换区。 
    /// </summary>
	internal class RpcC2G_RegionGet : Rpc 
	{
		/// <summary>
		/// Holds the same number GetRpcType returns, 16215.
		/// </summary>
		public static uint s_rpcType = 16215u;
		public override uint GetRpcType()
		{
			return 16215u;
		}
		public EmptyData oArg = new EmptyData();
		public RegionGetRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<EmptyData>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<RegionGetRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2G_RegionGet.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_RegionGet.OnTimeout(this.oArg);
		}
	}
}
