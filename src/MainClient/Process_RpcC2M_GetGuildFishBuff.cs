using UnityEngine;
using XUtliPoolLib;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using TALNEVEX;

namespace XMainClient
{
	internal class Process_RpcC2M_GetGuildFishBuff
	{
		public static void OnReply(GuildFishBuffArg oArg, GuildFishRes oRes)
		{
			bool flag = oRes.result != ErrorCode.ERR_SUCCESS;
			if (flag)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.result, "fece00");
				bool flag2 = DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible();
				if (flag2)
				{
					DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.ProcessBuff();
				}
			}
			else
			{
				bool flag3 = oRes.buff.bufftype != GuildFishBuffType.GuildBuffNone;
				if (flag3)
				{
					XGuildFishingDocument specificDocument = XDocuments.GetSpecificDocument<XGuildFishingDocument>(XGuildFishingDocument.uuID);
					specificDocument.SelfGuildFishInfo = null;
					specificDocument.RereshBuffState(oRes.buff);
				}
				else
				{
					bool flag4 = DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible();
					if (flag4)
					{
						DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.ProcessBuff();
					}
				}
			}
		}

		public static void OnTimeout(GuildFishBuffArg oArg)
		{
		}

    }
}
