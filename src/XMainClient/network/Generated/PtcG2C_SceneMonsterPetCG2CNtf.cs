/*
 * Carries a SceneMonsterPetCG2C broadcast. DeSerialize puts the decoded message into Data, and
 * Process passes the protocol to Process_PtcG2C_SceneMonsterPetCG2CNtf.Process.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 广播怪物所属玩家发生变化 
    /// </summary>
	internal class PtcG2C_SceneMonsterPetCG2CNtf : Protocol 
	{
		/// <summary>
		/// Holds the same number GetProtoType returns, 18134, so the two must be changed together.
		/// </summary>
		public static uint s_protoType = 18134u;
		public override uint GetProtoType()
		{
			return 18134u;
		}
		public SceneMonsterPetCG2C Data = new SceneMonsterPetCG2C();
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<SceneMonsterPetCG2C>(stream, this.Data);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<SceneMonsterPetCG2C>(stream);
		}
		public override void Process()
		{
			Process_PtcG2C_SceneMonsterPetCG2CNtf.Process(this);
		}
	}
}
