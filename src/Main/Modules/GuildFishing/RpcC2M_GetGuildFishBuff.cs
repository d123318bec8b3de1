/*
 * Client RPC of type 1018: Serialize writes oArg to the request stream with ProtoBuf, and
 * DeSerialize reads the reply into oRes. Process runs the base Process and then passes oArg and
 * oRes to the Process_RpcC2M_GetGuildFishBuff reply handler, while OnTimeout passes oArg alone.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;


namespace XMainClient
{
    class RpcC2M_GetGuildFishBuff : Rpc
    {
        public TALNEVEX.GuildFishRes oRes;
        public TALNEVEX.GuildFishBuffArg oArg = new TALNEVEX.GuildFishBuffArg();

        public override uint GetRpcType()
        {
            return 1018u;
        }

        public override void Serialize(System.IO.MemoryStream stream)
        {
            ProtoBuf.Serializer.Serialize(stream, oArg);
        }

        public override void DeSerialize(System.IO.MemoryStream stream)
        {
            oRes = ProtoBuf.Serializer.Deserialize<TALNEVEX.GuildFishRes>(stream);
        }

        public override void Process()
		{
			base.Process();
            Process_RpcC2M_GetGuildFishBuff.OnReply(oArg, oRes);
        }

        public override void OnTimeout(object args)
        {
            Process_RpcC2M_GetGuildFishBuff.OnTimeout(oArg);
        }
    }
}
