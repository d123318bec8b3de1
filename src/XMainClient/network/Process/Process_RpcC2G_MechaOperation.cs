/*
 * Sorts mecha operation replies by error code. An invalid-request code passes this class's full
 * type name, found by reflection, to OnGetInvalidRequest. Success hands the arg and result to the
 * machine armor document, and any other code is shown as a system tip.
 */
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient
{
	class Process_RpcC2G_MechaOperation
	{
        public static void OnReply(MechaOperationArg oArg, MechaOperationRes oRes)
        {
            if (oRes.errorcode == ErrorCode.ERR_INVALID_REQUEST)
            {
                // ReflectedType of the running method is this class, so fullName becomes
                // "XMainClient.Process_RpcC2G_MechaOperation".
                string fullName = System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName;
                XSingleton<UiUtility>.singleton.OnGetInvalidRequest(fullName);
            }
            else if (oRes.errorcode == ErrorCode.ERR_SUCCESS)
            {
                XMachineArmorDocument.Doc.OnGetMechaOperationReply(oArg, oRes);
            }
            else
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.errorcode, "fece00");
            }
        }

        public static void OnTimeout(MechaOperationArg oArg)
        {

        }
	}
}
