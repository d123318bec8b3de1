/*
 * Sends a MechaOperationArg and keeps the decoded MechaOperationRes in oRes. After the base
 * processing, Process hands both to Process_RpcC2G_MechaOperation.OnReply.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 机兵相关信息操作 
    /// </summary>
	internal class RpcC2G_MechaOperation : Rpc 
	{
		public override uint GetRpcType()
		{
			// The id 53265 appears only in this method; this class has no static copy of it.
			return 53265u;
		}
		public MechaOperationArg oArg = new MechaOperationArg();
		public MechaOperationRes oRes;
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<MechaOperationArg>(stream, this.oArg);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.oRes = Serializer.Deserialize<MechaOperationRes>(stream);
		}
		public override void Process()
		{
			base.Process();
			Process_RpcC2G_MechaOperation.OnReply(this.oArg, this.oRes);
		}
		public override void OnTimeout(object args)
		{
			Process_RpcC2G_MechaOperation.OnTimeout(this.oArg);
		}
	}
}
