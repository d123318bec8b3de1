/*
 * Requests the battle pass task screen data. oArg goes out through protobuf-net and the reply
 * comes back into oRes. Process and OnTimeout forward to Process_RpcC2G_BattlePassTask.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 任务界面数据请求 
    /// </summary>
	internal class RpcC2G_BattlePassTask : Rpc 
	{
		public static uint s_rpcType = 29422u;
		public override uint GetRpcType()
		{
			return 29422u;
		}
		/// <summary>
		/// This object is handed back to the reply handler together with oRes, so what the caller
		/// sets here travels into OnGetTaskInfo.
		/// </summary>
		public BattlePassTaskArg oArg = new BattlePassTaskArg();
		public BattlePassTaskRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<BattlePassTaskArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<BattlePassTaskRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2G_BattlePassTask.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_BattlePassTask.OnTimeout(this.oArg);
		}
	}
}
