/*
 * Carries a FollowerPara message about a role's carried monster. DeSerialize swaps in a freshly
 * decoded Data, and Process hands the protocol to Process_PtcG2C_FollowerMonsterChangeSyn.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 解密携带的怪物 
    /// </summary>
	internal class PtcG2C_FollowerMonsterChangeSyn : Protocol 
	{
		/// <summary>
		/// Holds the same number GetProtoType returns, 4963.
		/// </summary>
		public static uint s_protoType = 4963u;
		public override uint GetProtoType()
		{
			return 4963u;
		}
		public FollowerPara Data = new FollowerPara();
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<FollowerPara>(stream, this.Data);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<FollowerPara>(stream);
		}
		public override void Process()
		{
			Process_PtcG2C_FollowerMonsterChangeSyn.Process(this);
		}
	}
}
