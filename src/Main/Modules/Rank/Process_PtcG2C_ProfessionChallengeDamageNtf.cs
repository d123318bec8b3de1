/*
 * One-way notification for profession challenge damage. The payload is decoded into Data with
 * protobuf-net, and Process hands the whole protocol object to a static handler with an empty
 * body.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;


namespace XMainClient
{
    class PtcG2C_ProfessionChallengeDamageNtf : Protocol
    {
		/// <summary>
		/// Data starts non-null, so Serialize always has an object to write, and DeSerialize
		/// replaces it.
		/// </summary>
		public TALNEVEX.ProfessionChallengeDamageData Data=new TALNEVEX.ProfessionChallengeDamageData();

        public override uint GetProtoType()
		{
			return 61067u;
		}

		public override void Serialize(System.IO.MemoryStream stream)
		{
			ProtoBuf.Serializer.Serialize(stream, Data);
		}

		public override void DeSerialize(System.IO.MemoryStream stream)
		{
			Data=ProtoBuf.Serializer.Deserialize<TALNEVEX.ProfessionChallengeDamageData>(stream);
		}

        public override void Process()
        {
            Process_PtcG2C_ProfessionChallengeDamageNtf.Process(this);
        }
    }

    class Process_PtcG2C_ProfessionChallengeDamageNtf
    {
        public static void Process(PtcG2C_ProfessionChallengeDamageNtf roPtc)
        {

        }
    }
}
