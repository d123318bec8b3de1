/*
 * Carries TreasuresData from server to client. DeSerialize replaces Data with the decoded message,
 * and Process forwards the protocol to Process_PtcM2C_TreasuresInfoNtf.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 通知寻宝可操作信息、剩余体力 
    /// </summary>
	internal class PtcM2C_TreasuresInfoNtf : Protocol 
	{
		/// <summary>
		/// The id 31187 exists only in this method; this class has no s_protoType field.
		/// </summary>
		public override uint GetProtoType()
		{
			return 31187u;
		}
		public TreasuresData Data = new TreasuresData();
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<TreasuresData>(stream, this.Data);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<TreasuresData>(stream);
		}
		public override void Process()
		{
			Process_PtcM2C_TreasuresInfoNtf.Process(this);
		}
	}
}
