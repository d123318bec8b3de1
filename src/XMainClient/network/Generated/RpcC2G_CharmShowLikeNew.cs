/*
 * Sends a CharmShowLikeArg vote and decodes a CharmShowPkRes reply into oRes. Process hands both
 * to Process_RpcC2G_CharmShowLikeNew, which reads roleid back from this oArg.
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
	internal class RpcC2G_CharmShowLikeNew : Rpc 
	{
		public static uint s_rpcType = 9873u;
		public override uint GetRpcType()
		{
			return 9873u;
		}
		/// <summary>
		/// The caller sets roleid here before sending; the reply handler later passes that value on
		/// as the voted role.
		/// </summary>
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
			Process_RpcC2G_CharmShowLikeNew.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_CharmShowLikeNew.OnTimeout(this.oArg);
		}
	}
}
