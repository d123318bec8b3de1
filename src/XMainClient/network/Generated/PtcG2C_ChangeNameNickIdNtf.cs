/*
 * Carries a ChangeNameNickIdInfo message from server to client. DeSerialize replaces Data with the
 * decoded message, and Process passes the whole protocol object to its handler.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 修改昵称 
    /// </summary>
	internal class PtcG2C_ChangeNameNickIdNtf : Protocol 
	{
		/// <summary>
		/// The type id 39367 appears only here; this class has no s_protoType field.
		/// </summary>
		public override uint GetProtoType()
		{
			return 39367u;
		}
		public ChangeNameNickIdInfo Data = new ChangeNameNickIdInfo();
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<ChangeNameNickIdInfo>(stream, this.Data);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<ChangeNameNickIdInfo>(stream);
		}
		public override void Process()
		{
			Process_PtcG2C_ChangeNameNickIdNtf.Process(this);
		}
	}
}
