/*
 * Applies the gacha query reply to the gacha document. A null reply or an error code becomes a
 * system tip, and an invalid request is reported by class name. On success it stores the gacha
 * data, clears the shown-item queue and stores any rewards.
 */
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
			// This flag is cleared on every reply before the branches, so null and failed replies
			// also leave it false.
			specificDocument.ShowGachaResultFrame = false;
			if (oRes == null)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(ErrorCode.ERR_FAILED, "fece00");
			}
			else
			{
				if (oRes.error == ErrorCode.ERR_INVALID_REQUEST)
				{
					string fullName = MethodBase.GetCurrentMethod().ReflectedType.FullName;
					XSingleton<UiUtility>.singleton.OnGetInvalidRequest(fullName);
				}
				else
				{
					if (oRes.error == ErrorCode.ERR_SUCCESS)
					{
						specificDocument.SetGachaData(oRes.gachainfo);
						XDocuments.GetSpecificDocument<XShowGetItemDocument>(XShowGetItemDocument.uuID).ClearItemQueue();
						// Result data is set only when rewards exist; with zero rewards this
						// handler does not touch it.
						if (oRes.rewards.Count != 0)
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
