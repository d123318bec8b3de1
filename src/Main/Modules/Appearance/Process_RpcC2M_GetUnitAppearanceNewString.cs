/*
 * Client RPC wrapper for a unit appearance request. oArg is filled by the caller and written with
 * protobuf-net, and the reply is read into oRes. Both the reply and a timeout are forwarded to
 * static handlers in Process_RpcC2M_GetUnitAppearanceNewString, whose bodies are empty, so neither
 * changes client state.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;


namespace XMainClient
{
    class RpcC2M_GetUnitAppearanceNewString : Rpc
    {
        /// <summary>
        /// Null until DeSerialize assigns the decoded reply.
        /// </summary>
        public TALNEVEX.GetUnitAppearanceRes oRes;
        public TALNEVEX.GetUnitAppearanceNewStringArg oArg = new TALNEVEX.GetUnitAppearanceNewStringArg();

        public override uint GetRpcType()
        {
            // Constant type id reported to the Rpc base class.
            return 36745u;
        }

        public override void Serialize(System.IO.MemoryStream stream)
        {
            ProtoBuf.Serializer.Serialize(stream, oArg);
        }

        public override void DeSerialize(System.IO.MemoryStream stream)
        {
            oRes = ProtoBuf.Serializer.Deserialize<TALNEVEX.GetUnitAppearanceRes>(stream);
        }

        public override void Process()
		{
			base.Process();
            Process_RpcC2M_GetUnitAppearanceNewString.OnReply(oArg, oRes);
        }

        public override void OnTimeout(object args)
        {
            Process_RpcC2M_GetUnitAppearanceNewString.OnTimeout(oArg);
        }
    }

    class Process_RpcC2M_GetUnitAppearanceNewString 
    {
        public static void OnReply(TALNEVEX.GetUnitAppearanceNewStringArg oArg, TALNEVEX.GetUnitAppearanceRes oRes)
        {

        }
        public static void OnTimeout(TALNEVEX.GetUnitAppearanceNewStringArg oArg)
        {

        }
    }
}
