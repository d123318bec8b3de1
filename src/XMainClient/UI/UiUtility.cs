using System;
using System.Collections.Generic;
using TALNEVEX;
using UILib;
using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient.UI
{
	// The UI's common services. Nothing is drawn: a system tip, the item whose tooltip shows and the
	// item whose ways of getting (access) show are kept where a caller can read them; a modal
	// question opens ModalDlg, whose buttons call the caller's handlers.
	public class UiUtility : XSingleton<UiUtility>
	{
		public readonly List<string> SystemTips = new List<string>();

		public int TooltipItemID;

		// The item of the tooltip shown last, when it was shown for an item the player has or was made.
		public XItem TooltipItem;

		// The buttons of the tooltip shown last: none unless it was shown with its buttons.
		public readonly List<TooltipButton> TooltipButtons = new List<TooltipButton>();

		// The build's tooltip buttons; a tooltip with buttons shows those that apply to its item.
		private readonly TooltipButtonOperateBase[] _tooltipOperates = new TooltipButtonOperateBase[]
		{
			new TooltipButtonEquipReforge(),
			new TooltipButtonEquipStunt()
		};

		// The item whose ways of getting were shown last (0: none yet).
		public int ItemAccessID;

		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		// The seconds of a day, an hour, a minute and a second: the units times are told in.
		private static readonly int[] UnitSeconds = new int[] { 86400, 3600, 60, 1 };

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

		// The server refused a request as invalid: the client asked what it should not have.
		public void OnGetInvalidRequest(string where)
		{
			XSingleton<XDebug>.singleton.AddErrorLog("invalid request: ", where);
			ShowSystemTip(ErrorCode.ERR_INVALID_REQUEST, "fece00");
		}

		// The widget of type T at path under t.
		public T GetCom<T>(Transform t, string path)
		{
			return t.Find(path).GetComponent<T>();
		}

		// A table's text writes a line break as "/n".
		public string ReplaceReturn(string text)
		{
			return text.Replace("/n", "\n");
		}

		public void ShowModalDialog(string content, ButtonClickEventHandler okHandler)
		{
			ShowModalDialog(content, XStringDefineProxy.GetString(XStringDefine.COMMON_OK), XStringDefineProxy.GetString(XStringDefine.COMMON_CANCEL), okHandler);
		}

		public void ShowModalDialog(string content, string okText, string cancelText, ButtonClickEventHandler okHandler)
		{
			ShowModalDialog(content, okText, cancelText, okHandler, null, false, XTempTipDefine.OD_START, 50);
		}

		// With a tip other than OD_START the dialog shows its "don't ask again" box for that tip.
		// Without a cancel handler, Cancel closes the dialog. The height is the text's layout.
		public void ShowModalDialog(string content, string okText, string cancelText, ButtonClickEventHandler okHandler, ButtonClickEventHandler cancelHandler, bool singleButton = false, XTempTipDefine tip = XTempTipDefine.OD_START, int height = 50)
		{
			ModalDlg dlg = DlgBase<ModalDlg, ModalDlgBehaviour>.singleton;
			dlg.SetVisible(true, true);
			dlg.SetSingleButtonMode(singleButton);
			dlg.SetLabelsWithSymbols(content, okText, cancelText);
			dlg.SetModalCallback(okHandler, cancelHandler);
			dlg.SetTempTip(tip);
		}

		public void CloseModalDlg()
		{
			DlgBase<ModalDlg, ModalDlgBehaviour>.singleton.SetVisible(false, true);
		}

		public void OnItemClick(IXUISprite sp)
		{
			ShowTooltipDialog((int)sp.ID, sp);
		}

		// A bound item's icon: its tooltip, as any item's.
		public void OnBindItemClick(IXUISprite sp)
		{
			ShowTooltipDialog((int)sp.ID, sp);
		}

		// Clicking the icon of the item drawn in item shows that item's tooltip.
		public void SetItemClick(Transform item, int itemID)
		{
			IXUISprite icon = item.Find("Icon").GetComponent<IXUISprite>();
			icon.ID = (ulong)itemID;
			icon.RegisterSpriteClickEventHandler(OnItemClick);
		}

		public void ShowTooltipDialog(int itemID, IXUISprite icon)
		{
			TooltipItemID = itemID;
			TooltipItem = null;
			TooltipButtons.Clear();
		}

		public void ShowTooltipDialog(XItem item, XItem compareItem, IXUISprite icon, bool showButtons = false, uint profession = 0u, bool showCompare = false)
		{
			if (item == null)
			{
				return;
			}
			TooltipItemID = item.itemID;
			TooltipItem = item;
			TooltipButtons.Clear();
			for (int i = 0; showButtons && i < _tooltipOperates.Length; i++)
			{
				if (_tooltipOperates[i].IsButtonVisible(item))
				{
					TooltipButtons.Add(new TooltipButton(_tooltipOperates[i], item, compareItem));
				}
			}
		}

		// The tooltip of an item, compared with what the player wears in its place when there is one.
		public void ShowTooltipDialogWithSearchingCompare(XItem item, IXUISprite icon, bool showButtons = false, uint profession = 0u, bool showCompare = false)
		{
			ShowTooltipDialog(item, null, icon, showButtons, profession, showCompare);
		}

		public void ShowDetailTooltip(int itemID, GameObject icon)
		{
			ShowTooltipDialog(itemID, null);
		}

		// Where to get an item; with its tooltip too, unless told otherwise.
		public void ShowItemAccess(int itemID, IXUISprite icon = null, bool showTooltip = true)
		{
			ItemAccessID = itemID;
			if (showTooltip)
			{
				ShowTooltipDialog(itemID, icon);
			}
		}

		public void ShowAcessWithoutToolTip(XItem item, IXUISprite icon, bool bMain = true)
		{
			if (item != null)
			{
				ItemAccessID = item.itemID;
			}
		}

		// Where to get what a gacha costs.
		public void ShowGachaAcessTips(int itemID)
		{
			ShowItemAccess(itemID, null, false);
		}

		// Too few of an item: the tip says which, and where to get it shows.
		public void LackItemTips(int itemID)
		{
			ItemList.RowData conf = XBagDocument.GetItemConf(itemID);
			string name = conf != null && conf.ItemName != null && conf.ItemName.Length > 0 ? conf.ItemName[0] : itemID.ToString();
			ShowSystemTip(string.Format(XStringDefineProxy.GetString("LACK_ITEM_TIPS"), name), "fece00");
			ShowItemAccess(itemID, null, false);
		}

		// The frame sprite of a quality; type 0 is the item frame, the only one asked for.
		public string GetItemQualityFrame(int quality, int type)
		{
			return "kuang_dj_" + quality;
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

		// A time left as "dd:hh:mm:ss" parts. Units are 1 day, 2 hour, 3 minute, 4 second: the parts
		// start at the largest unit that is not zero and end at minUnit, at least lowCount and at most
		// upCount of them; the first part holds all above it. isCarry rounds the last part up.
		public string TimeFormatString(int totalSecond, int lowCount = 0, int upCount = 3, int minUnit = 4, bool isCarry = false, bool needPadZero = true)
		{
			int total = Math.Max(totalSecond, 0);
			int last = Math.Min(Math.Max(minUnit, 1), 4) - 1;
			int first = 0;
			while (first < last && total < UnitSeconds[first])
			{
				first++;
			}
			if (last - first + 1 > upCount)
			{
				last = first + Math.Max(upCount, 1) - 1;
			}
			if (last - first + 1 < lowCount)
			{
				first = Math.Max(0, last - lowCount + 1);
			}
			long units = isCarry ? (total + UnitSeconds[last] - 1) / UnitSeconds[last] : total / UnitSeconds[last];
			string[] parts = new string[last - first + 1];
			for (int i = last; i >= first; i--)
			{
				long value = units;
				if (i > first)
				{
					int per = UnitSeconds[i - 1] / UnitSeconds[i];
					value = units % per;
					units /= per;
				}
				parts[i - first] = needPadZero ? value.ToString("00") : value.ToString();
			}
			return string.Join(":", parts);
		}

		// A duration in words, "1 h 5 min 3 s": its units that are not zero, at most maxParts of them.
		public string TimeDuarationFormatString(int totalSecond, int maxParts)
		{
			string[] unitKeys = new string[] { "TIME_DAY", "TIME_HOUR", "TIME_MINUTE", "TIME_SECOND" };
			int left = Math.Max(totalSecond, 0);
			List<string> parts = new List<string>();
			for (int i = 0; i < 4; i++)
			{
				int value = left / UnitSeconds[i];
				left %= UnitSeconds[i];
				if (value > 0 && parts.Count < maxParts)
				{
					parts.Add(string.Format(XStringDefineProxy.GetString(unitKeys[i]), value));
				}
			}
			if (parts.Count == 0)
			{
				parts.Add(string.Format(XStringDefineProxy.GetString("TIME_SECOND"), 0));
			}
			return string.Join(" ", parts);
		}

		// Seconds since 1970 as a time, local or UTC.
		public DateTime TimeNow(long seconds, bool local)
		{
			DateTime time = Epoch.AddSeconds(seconds);
			return local ? time.ToLocalTime() : time;
		}

		// Seconds since 1970 as text in a .NET date format ("HH:mm", ...).
		public string TimeFormatSince1970(long seconds, string format, bool local)
		{
			return TimeNow(seconds, local).ToString(format);
		}

		// A big number in billions or millions ("1.25B", "3.4M"), smaller ones as they are.
		public string NumberFormatBillion(ulong number)
		{
			if (number >= 1000000000UL)
			{
				return string.Format(XStringDefineProxy.GetString("NUMBER_BILLION"), (number / 1e9).ToString("0.##"));
			}
			if (number >= 1000000UL)
			{
				return string.Format(XStringDefineProxy.GetString("NUMBER_MILLION"), (number / 1e6).ToString("0.##"));
			}
			return number.ToString();
		}
	}

	// A button shown on an item's tooltip: its text and red point; a click acts on the tooltip's items.
	public class TooltipButton
	{
		public readonly string Text;

		public readonly bool RedPoint;

		private readonly TooltipButtonOperateBase _operate;

		private readonly ulong _mainUID;

		private readonly ulong _compareUID;

		public TooltipButton(TooltipButtonOperateBase operate, XItem item, XItem compareItem)
		{
			_operate = operate;
			_mainUID = item.uid;
			_compareUID = compareItem != null ? compareItem.uid : 0UL;
			Text = operate.GetButtonText();
			RedPoint = operate.HasRedPoint(item);
		}

		public void Click()
		{
			_operate.OnButtonClick(_mainUID, _compareUID);
		}
	}
}
