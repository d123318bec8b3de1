/*
 * Sends an EmptyData request and decodes a NickIds reply into oRes. Process forwards both to
 * Process_RpcC2G_ChangeNameNickId.OnReply after the base processing, and OnTimeout forwards just
 * the request.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 给配置表中用于随机的前缀和后缀改名字。 
    /// </summary>
	internal class RpcC2G_ChangeNameNickId : Rpc 
	{
		public static uint s_rpcType = 41832u;
		public override uint GetRpcType()
		{
			return 41832u;
		}
		public EmptyData oArg = new EmptyData();
		public NickIds oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<EmptyData>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<NickIds>(stream);
		}
		public override void Process()
		{
			base.Process();
			// oRes is whatever DeSerialize last stored, and it is null if no reply was decoded.
			Process_RpcC2G_ChangeNameNickId.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_ChangeNameNickId.OnTimeout(this.oArg);
		}
	}
}
