/*
 * Carries the talk lines of a role's monster pet. Data is replaced by each DeSerialize call, and
 * Process passes the protocol to Process_PtcG2C_FollowerMonsterTalkNtf, which routes the talk by
 * roleid.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 猎人界面解密说话通知 
    /// </summary>
	internal class PtcG2C_FollowerMonsterTalkNtf : Protocol 
	{
		public static uint s_protoType = 3449u;
		public override uint GetProtoType()
		{
			return 3449u;
		}
		/// <summary>
		/// Starts as an empty instance so Serialize has something to write; an incoming message
		/// overwrites the reference rather than filling this object.
		/// </summary>
		public FollowerMonsterTalk Data = new FollowerMonsterTalk();
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<FollowerMonsterTalk>(stream, this.Data);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<FollowerMonsterTalk>(stream);
		}
		public override void Process()
		{
			Process_PtcG2C_FollowerMonsterTalkNtf.Process(this);
		}
	}
}
