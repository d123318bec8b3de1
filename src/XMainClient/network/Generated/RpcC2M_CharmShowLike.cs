/*
 * Sends a CharmShowLikeArg and keeps the decoded CharmShowPkRes in oRes. Process hands both to
 * Process_RpcC2M_CharmShowLike.OnReply, and a timeout passes only the request.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 点赞投票。 
    /// </summary>
	internal class RpcC2M_CharmShowLike : Rpc 
	{
		/// <summary>
		/// Holds the same number GetRpcType returns, 51277, so the two values must be changed
		/// together.
		/// </summary>
		public static uint s_rpcType = 51277u;
		public override uint GetRpcType()
		{
			return 51277u;
		}
		public CharmShowLikeArg oArg = new CharmShowLikeArg();
		public CharmShowPkRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<CharmShowLikeArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<CharmShowPkRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2M_CharmShowLike.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2M_CharmShowLike.OnTimeout(this.oArg);
		}
	}
}
