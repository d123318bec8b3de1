/*
 * Applies the guild fish buff reply. On failure it shows the error tip. On success with a buff
 * type other than GuildBuffNone, it resets the document's own fish info and refreshes the buff
 * state. In the other two cases it calls ProcessBuff on the fishing dialog if that dialog is
 * visible.
 */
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
			if (oRes.result != ErrorCode.ERR_SUCCESS)
			{
				XSingleton<UiUtility>.singleton.ShowSystemTip(oRes.result, "fece00");
				// ProcessBuff runs only while the dialog is shown; a hidden dialog is left alone.
				if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
				{
					DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.ProcessBuff();
				}
			}
			else
			{
				if (oRes.buff.bufftype != GuildFishBuffType.GuildBuffNone)
				{
					XGuildFishingDocument specificDocument = XDocuments.GetSpecificDocument<XGuildFishingDocument>(XGuildFishingDocument.uuID);
					// This is cleared before RereshBuffState runs, so the refresh sees
					// SelfGuildFishInfo as null.
					specificDocument.SelfGuildFishInfo = null;
					specificDocument.RereshBuffState(oRes.buff);
				}
				else
				{
					if (DlgBase<GuildFishingDlg, GuildFishingBehaviour>.singleton.IsVisible())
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
