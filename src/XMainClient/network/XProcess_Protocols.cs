/*
 * Defines two server-to-client messages about the follower monster pet: a configuration change and
 * a talk notice. Each one pairs a fixed type id with a protobuf-net body held in Data. On receipt
 * it rebuilds Data from the stream and passes itself to a static handler in Process.
 */
using System.IO;
using XUtliPoolLib;
using ProtoBuf;
using System.Diagnostics;

namespace XMainClient
{
    /// <summary> 专属宠物配置变动 </summary>
    class PtcG2C_FollowerMonsterChangeSyn : Protocol
    {
		/// <summary>
		/// Starts as an empty body so Serialize has an object before any message is read.
		/// DeSerialize replaces it rather than filling it in.
		/// </summary>
		public TALNEVEX.FollowerMonsterChangePara Data = new TALNEVEX.FollowerMonsterChangePara();
		public override uint GetProtoType()
		{
			return 61807; // (0xF1<<8)|0x6F
		}
		public override void  Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.FollowerMonsterChangePara>(stream, Data);
		}

		public override void  DeSerialize(System.IO.MemoryStream stream)
		{
			Data = Serializer.Deserialize<TALNEVEX.FollowerMonsterChangePara>(stream);
		}

        public override void  Process()
		{
    		Process_PtcG2C_FollowerMonsterChangeSyn.Process(this);
		}
    }
    /// <summary> 专属宠物说话ID(转发S->C) </summary>
    class PtcG2C_FollowerMonsterTalkNtf : Protocol
    {
		public TALNEVEX.FollowerMonsterTalkParam Data = new TALNEVEX.FollowerMonsterTalkParam();
		public override uint GetProtoType()
		{
			return 52027; // (0xCB<<8)|0x3B
		}
		public override void  Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.FollowerMonsterTalkParam>(stream, Data);
		}

		public override void  DeSerialize(System.IO.MemoryStream stream)
		{
			Data = Serializer.Deserialize<TALNEVEX.FollowerMonsterTalkParam>(stream);
		}

        public override void  Process()
		{
    		Process_PtcG2C_FollowerMonsterTalkNtf.Process(this);
		}
    }
}
