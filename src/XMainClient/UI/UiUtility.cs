using System.Collections.Generic;
using TALNEVEX;
using UILib;
using XUtliPoolLib;

namespace XMainClient
{
	// The UI's common services. Nothing is drawn: a system tip and the item whose tooltip shows are
	// kept where a caller can read them.
	public class UiUtility : XSingleton<UiUtility>
	{
		public readonly List<string> SystemTips = new List<string>();

		public int TooltipItemID;

		public void ShowSystemTip(string text, string rgb = "fece00")
		{
			SystemTips.Add(text);
		}

		public void ShowSystemTip(ErrorCode errcode, string rgb = "fece00")
		{
			ShowSystemTip(XStringDefineProxy.GetString(errcode.ToString()), rgb);
		}

		public void ShowErrorCode(ErrorCode errcode)
		{
			ShowSystemTip(errcode, "fece00");
		}

		public void OnItemClick(IXUISprite sp)
		{
			ShowTooltipDialog((int)sp.ID, sp);
		}

		public void ShowTooltipDialog(int itemID, IXUISprite icon)
		{
			TooltipItemID = itemID;
		}

		// "3 days ago", "2 hours ago", ... from seconds since the player was last seen.
		public string TimeAgoFormatString(int seconds)
		{
			if (seconds >= 86400)
			{
				return string.Format(XStringDefineProxy.GetString("DAYS_AGO"), seconds / 86400);
			}
			if (seconds >= 3600)
			{
				return string.Format(XStringDefineProxy.GetString("HOURS_AGO"), seconds / 3600);
			}
			return string.Format(XStringDefineProxy.GetString("MINUTES_AGO"), seconds / 60);
		}
	}
}
