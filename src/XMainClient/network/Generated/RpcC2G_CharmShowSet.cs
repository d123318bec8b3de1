/*
 * Sends a CharmShowOutLook and decodes an ErrorInfo reply. Process forwards both to
 * Process_RpcC2G_CharmShowSet, which shows errorno as an error code.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 希望魅一方的，主动推送服务器。 
    /// </summary>
	internal class RpcC2G_CharmShowSet : Rpc 
	{
		public static uint s_rpcType = 23459u;
		public override uint GetRpcType()
		{
			return 23459u;
		}
		/// <summary>
		/// Created empty so the caller can fill the look data before Serialize writes it.
		/// </summary>
		public CharmShowOutLook oArg = new CharmShowOutLook();
		public ErrorInfo oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<CharmShowOutLook>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<ErrorInfo>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2G_CharmShowSet.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_CharmShowSet.OnTimeout(this.oArg);
		}
	}
}
