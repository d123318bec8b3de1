/*
 * Routes follower request replies to the monster pet document. MesIsBack is set true on every
 * reply, before the result is checked, and also on timeout. Success passes the arg and result to
 * FollowerReqData; failure shows the error tip, then calls FollowerReqFailed.
 */
using TALNEVEX;
using XUtliPoolLib;
using XMainClient.UI;

namespace XMainClient
{
	class Process_RpcC2G_FollowerReqAll
	{
        public static void OnReply(FollowerReqArg oArg, FollowerReqRes oRes)
        {
            XMonsterPetDocument.Doc.MesIsBack = true;
            if (oRes.ret == ErrorCode.ERR_SUCCESS)
            {
                XMonsterPetDocument.Doc.FollowerReqData(oArg, oRes);
            }
            else
            {
                XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.ret, "fece00");
                XMonsterPetDocument.Doc.FollowerReqFailed(oArg, oRes);
            }
        }

        public static void OnTimeout(FollowerReqArg oArg)
        {
            XMonsterPetDocument.Doc.MesIsBack = true;
        }
	}
}
