/*
 * Forwards the reply to an equipment stunt call to XEquipStuntDoc, together with the operation
 * type from the original request.
 */
using TALNEVEX;
using XUtliPoolLib;
using ProtoBuf;

namespace XMainClient
{
    internal class Process_RpcC2G_EquipStunt
    {
        public static void OnReply(EquipStuntArg oArg, EquipStuntRes oRes)
        {
            XEquipStuntDoc.Doc.OnEquipStuntBack(oArg.opType, oRes);
        }

        //需要用到的Handler直接写在这里
        public static void OnTimeout(EquipStuntArg oArg)
        {
        }
    }
}
