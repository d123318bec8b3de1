/*
 * Handles the new dragon top info reply by its return code. An invalid request is reported through
 * UiUtility, and success stores dragoninfo in the dragon nest document. Any other code has no
 * effect.
 */
using System.Reflection;
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using TALNEVEX;

namespace XMainClient
{
	internal class Process_RpcC2G_GetNewDragonTopInfo
	{
        public static void OnReply(GetNewDragonTopInfoArg oArg, GetNewDragonTopInfoRes oRes)
		{
			if (oRes.ret == ErrorCode.ERR_INVALID_REQUEST)
			{
				// ReflectedType here is this handler class, so the report carries the name
				// XMainClient.Process_RpcC2G_GetNewDragonTopInfo.
				string fullName = MethodBase.GetCurrentMethod().ReflectedType.FullName;
				XSingleton<UiUtility>.singleton.OnGetInvalidRequest(fullName);
			}
			else
			{
				XDragonNestDocument specificDocument = XDocuments.GetSpecificDocument<XDragonNestDocument>(XDragonNestDocument.uuID);
				if (oRes.ret == ErrorCode.ERR_SUCCESS)
				{
					specificDocument.SetDragonNestNewInfo(oRes.dragoninfo);
				}
			}
		}

		public static void OnTimeout(GetNewDragonTopInfoArg oArg)
		{
		}
	}
}
