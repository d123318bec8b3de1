/*
 * Carries a ReceiveCraneUseLuaNotify message. DeSerialize replaces Data with the decoded instance,
 * and Process forwards the protocol object to Process_PtcM2C_ReveiveCraneUseLuaNtf.
 */
using System.IO;
using UnityEngine;
using TALNEVEX;
using ProtoBuf;
namespace XMainClient
{
    /// <summary>
    /// 移动端入纸鹤Lua序列化数据 
    /// </summary>
	internal class PtcM2C_ReveiveCraneUseLuaNtf : Protocol 
	{
		/// <summary>
		/// Holds the same number GetProtoType returns, 23144; a new value must be written in both
		/// places.
		/// </summary>
		public static uint s_protoType = 23144u;
		public override uint GetProtoType()
		{
			return 23144u;
		}
		public ReceiveCraneUseLuaNotify Data = new ReceiveCraneUseLuaNotify();
		public override void Serialize(MemoryStream stream)
		{
			Serializer.Serialize<ReceiveCraneUseLuaNotify>(stream, this.Data);
		}
		public override void DeSerialize(MemoryStream stream)
		{
			this.Data = Serializer.Deserialize<ReceiveCraneUseLuaNotify>(stream);
		}
		public override void Process()
		{
			Process_PtcM2C_ReveiveCraneUseLuaNtf.Process(this);
		}
	}
}
