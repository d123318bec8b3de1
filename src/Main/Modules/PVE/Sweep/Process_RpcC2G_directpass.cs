/*
 * Requests a direct pass from the sweep feature and hands the decoded reply to XSweepDocument,
 * which decides what happens with the result. A timeout has no effect.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;



namespace XMainClient
{
    class RpcC2G_directpass : Rpc
    {
        public TALNEVEX.directpassRes oRes;
        public TALNEVEX.directpassArg oArg = new TALNEVEX.directpassArg();

        public override uint GetRpcType()
        {
            return 21962u;
        }

        public override void Serialize(System.IO.MemoryStream stream)
        {
            ProtoBuf.Serializer.Serialize(stream, oArg);
        }

        public override void DeSerialize(System.IO.MemoryStream stream)
        {
            // Each call replaces oRes with a newly decoded instance.
            oRes = ProtoBuf.Serializer.Deserialize<TALNEVEX.directpassRes>(stream);
        }

        public override void Process()
		{
			base.Process();
            Process_RpcC2G_directpass.OnReply(oArg, oRes);
        }

        public override void OnTimeout(object args)
        {
            Process_RpcC2G_directpass.OnTimeout(oArg);
        }
    }

    class Process_RpcC2G_directpass 
    {
        public static void OnReply(TALNEVEX.directpassArg oArg, TALNEVEX.directpassRes oRes)
        {
            XSweepDocument doc = XDocuments.GetSpecificDocument<XSweepDocument>(XSweepDocument.uuID);
            // oRes is passed without a null check here, so GetDirectResult must cope with a
            // missing reply.
            doc.GetDirectResult(oRes);
        }
        public static void OnTimeout(TALNEVEX.directpassArg oArg)
        {
        }
    }


}
