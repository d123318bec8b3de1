using System;
using UILib;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient.UI
{
	// The help tip: a title and a text, a system's from Table/OpenSystemTable or the caller's own.
	// A link in the text ("[url=param]name[/url]", XStringFormatHelper.FormatUI) reports its param to
	// the handler the caller registers; a click on the text takes its first link.
	public class XCommonHelpTipView : DlgBase<XCommonHelpTipView, XCommonHelpTipBehaviour>
	{
		private Action<string> _uiClick;

		public override string fileName
		{
			get
			{
				return "Common/HelpTip";
			}
		}

		public override void RegisterEvent()
		{
			base.RegisterEvent();
			uiBehaviour.m_Close.RegisterClickEventHandler(OnCloseClicked);
			uiBehaviour.m_Content.RegisterLabelClickEventHandler(OnContentClicked);
		}

		public void ShowHelp(XSysDefine sys)
		{
			OpenSystemTable.RowData row = XSingleton<XGameSysMgr>.singleton.GetSystemOpen(sys);
			if (row == null)
			{
				XSingleton<XDebug>.singleton.AddErrorLog("no help for system ", sys);
				return;
			}
			ShowHelp(row.SystemName, row.SystemHelp, 40);
		}

		// fontSize is the text's size on screen.
		public void ShowHelp(string title, string content, int fontSize)
		{
			SetVisible(true, true);
			_uiClick = null;
			uiBehaviour.m_Title.SetText(title);
			uiBehaviour.m_Content.SetText(XSingleton<UiUtility>.singleton.ReplaceReturn(content ?? string.Empty));
		}

		public void RegiestUiClick(Action<string> handler)
		{
			_uiClick = handler;
		}

		private void OnContentClicked(IXUILabel label)
		{
			string text = label.GetText();
			int start = text.IndexOf("[url=", StringComparison.Ordinal);
			if (start < 0 || _uiClick == null)
			{
				return;
			}
			start += "[url=".Length;
			int end = text.IndexOf(']', start);
			if (end > start)
			{
				_uiClick(text.Substring(start, end - start));
			}
		}

		private bool OnCloseClicked(IXUIButton btn)
		{
			SetVisible(false, true);
			return true;
		}
	}

	public class XCommonHelpTipBehaviour : DlgBehaviourBase
	{
		public IXUILabel m_Title;

		public IXUILabel m_Content;

		public IXUIButton m_Close;

		private void Awake()
		{
			m_Title = transform.Find("Bg/Title").GetComponent<IXUILabel>();
			m_Content = transform.Find("Bg/Content").GetComponent<IXUILabel>();
			m_Close = transform.Find("Bg/Close").GetComponent<IXUIButton>();
		}
	}
}
