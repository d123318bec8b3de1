// Moved unchanged from src/Client/Assets/Scripts/Common/Nets/Toolmagic/XProcess_Protocols_1.cs,
// which stays out as a repeat: of its classes, this one stands nowhere else.
using System;
using ProtoBuf;

namespace XMainClient
{
    class PtcC2G_CharmShowJoin : Protocol
    {
		public TALNEVEX.EmptyData Data = new TALNEVEX.EmptyData();
        public PtcC2G_CharmShowJoin() { }
		public override uint GetProtoType()
		{
			return 16453; // (0x40<<8)|0x45
		}
		public override void  Serialize(System.IO.MemoryStream stream)
		{
			Serializer.Serialize<TALNEVEX.EmptyData>(stream, Data);
		}

		public override void  DeSerialize(System.IO.MemoryStream stream)
		{
			Data = Serializer.Deserialize<TALNEVEX.EmptyData>(stream);
		}

        public override void  Process()
		{
    		throw new Exception("Send only protocol can not call process");
		}
    }
}
