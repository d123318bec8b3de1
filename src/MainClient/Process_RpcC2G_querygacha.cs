using System.Reflection;
using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using TALNEVEX;

namespace XMainClient
{
	internal class Process_RpcC2G_querygacha
	{
		public static void OnReply(GachaArg oArg, GachaRes oRes)
		{
			XGachaDocument specificDocument = XDocuments.GetSpecificDocument<XGachaDocument>(XGachaDocument.uuID);
			specificDocument.ShowGachaResultFrame = false;
			bool flag = oRes == null;
			if (flag)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(ErrorCode.ERR_FAILED, "fece00");
			}
			else
			{
				bool flag2 = oRes.error == ErrorCode.ERR_INVALID_REQUEST;
				if (flag2)
				{
					string fullName = MethodBase.GetCurrentMethod().ReflectedType.FullName;
					XSingleton<UiUtility>.singleton.OnGetInvalidRequest(fullName);
				}
				else
				{
					bool flag3 = oRes.error == ErrorCode.ERR_SUCCESS;
					if (flag3)
					{
						specificDocument.SetGachaData(oRes.gachainfo);
						XDocuments.GetSpecificDocument<XShowGetItemDocument>(XShowGetItemDocument.uuID).ClearItemQueue();
						bool flag4 = oRes.rewards.Count != 0;
						if (flag4)
						{
							specificDocument.SetGachaResultData(oRes.rewards);
						}
					}
					else
					{
						XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.error, "fece00");
					}
				}
			}
		}

		public static void OnTimeout(GachaArg oArg)
		{
		}
	}
}
