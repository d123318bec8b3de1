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
			bool flag = oRes.ret == ErrorCode.ERR_INVALID_REQUEST;
			if (flag)
			{
				string fullName = MethodBase.GetCurrentMethod().ReflectedType.FullName;
				XSingleton<UiUtility>.singleton.OnGetInvalidRequest(fullName);
			}
			else
			{
				XDragonNestDocument specificDocument = XDocuments.GetSpecificDocument<XDragonNestDocument>(XDragonNestDocument.uuID);
				bool flag2 = oRes.ret == ErrorCode.ERR_SUCCESS;
				if (flag2)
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
