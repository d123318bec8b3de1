/*
 * Carries TreasuresChestData from server to client. DeSerialize replaces Data, and Process
 * forwards the protocol object to Process_PtcM2C_TreasuresChestNtf.Process.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 通知寻宝宝箱内容、次数 
    /// </summary>
	internal class PtcM2C_TreasuresChestNtf : Protocol 
	{
		/// <summary>
		/// The id 37880 is returned only here; this class keeps no s_protoType field.
		/// </summary>
		public override uint GetProtoType()
		{
			return 37880u;
		}
		public TreasuresChestData Data = new TreasuresChestData();
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<TreasuresChestData>(stream, this.Data);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<TreasuresChestData>(stream);
		}
		public override void Process()
		{
			Process_PtcM2C_TreasuresChestNtf.Process(this);
		}
	}
}
