/*
 * Keeps one modal question on screen and routes its buttons: OK and Cancel call the handlers the
 * caller set last, or close the dialog when none was set. The "don't ask again" flags live in a
 * dictionary keyed by tip that outlives the view, so ForceSetTipsValue can write one before the
 * dialog loads. The box shows the current tip's flag and writes its checks back to it.
 */
using System.Collections.Generic;
using UILib;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
	// The modal question: a text, an OK and a Cancel button, each calling the caller's handler; asked
	// for a tip (XTempTipDefine), a "don't ask again" box whose state is kept per tip.
	internal class ModalDlg : DlgBase<ModalDlg, ModalDlgBehaviour>
	{
		private readonly Dictionary<XTempTipDefine, bool> _tips = new Dictionary<XTempTipDefine, bool>();

		/// <summary>
		/// OD_START stands for no tip: the box hides and checks are not stored.
		/// </summary>
		private XTempTipDefine _curTip = XTempTipDefine.OD_START;

		private ButtonClickEventHandler _okHandler;

		private ButtonClickEventHandler _cancelHandler;

		public override string fileName
		{
			get
			{
				return "GameSystem/ModalDlg";
			}
		}

		public override void RegisterEvent()
		{
			base.RegisterEvent();
			uiBehaviour.m_OKButton.RegisterClickEventHandler(OnOK);
			uiBehaviour.m_CancelButton.RegisterClickEventHandler(OnCancel);
			uiBehaviour.m_NoTip.RegisterOnCheckEventHandler(OnNoTipChecked);
		}

		// The tip this question is asked for; OD_START: none, and the box hides.
		public void SetTempTip(XTempTipDefine tip)
		{
			_curTip = tip;
			uiBehaviour.m_NoTip.SetVisible(tip != XTempTipDefine.OD_START);
			// A tip never set reads as false, so its box starts unchecked.
			uiBehaviour.m_NoTip.ForceSetFlag(GetTempTip(tip));
		}

		public bool GetTempTip(XTempTipDefine tip)
		{
			bool value;
			return _tips.TryGetValue(tip, out value) && value;
		}

		public void ForceSetTipsValue(XTempTipDefine tip, bool value)
		{
			_tips[tip] = value;
			// The box is refreshed only when the view exists and shows this very tip; otherwise
			// the stored value is read on the next SetTempTip.
			if (IsLoaded() && tip == _curTip)
			{
				uiBehaviour.m_NoTip.ForceSetFlag(value);
			}
		}

		protected override void OnHide()
		{
			// Resetting to OD_START hides the box and stops box checks from being stored until a
			// new tip is set.
			SetTempTip(XTempTipDefine.OD_START);
			base.OnHide();
		}

		private bool OnNoTipChecked(IXUICheckBox box)
		{
			if (_curTip != XTempTipDefine.OD_START)
			{
				_tips[_curTip] = box.bChecked;
			}
			return true;
		}

		public void SetSingleButtonMode(bool single)
		{
			uiBehaviour.m_CancelButton.SetVisible(!single);
		}

		public void SetLabelsWithSymbols(string content, string okText, string cancelText)
		{
			uiBehaviour.m_Content.SetText(content);
			uiBehaviour.m_OKLabel.SetText(okText);
			uiBehaviour.m_CancelLabel.SetText(cancelText);
		}

		public void SetModalCallback(ButtonClickEventHandler okHandler, ButtonClickEventHandler cancelHandler)
		{
			_okHandler = okHandler;
			_cancelHandler = cancelHandler;
		}

		private bool OnOK(IXUIButton button)
		{
			// The handler's return value goes back to the button; with a handler set, the dialog
			// stays open unless the handler closes it.
			return _okHandler != null ? _okHandler(button) : Close();
		}

		private bool OnCancel(IXUIButton button)
		{
			return _cancelHandler != null ? _cancelHandler(button) : Close();
		}

		private bool Close()
		{
			SetVisible(false, true);
			return true;
		}
	}

	internal class ModalDlgBehaviour : DlgBehaviourBase
	{
		public IXUILabel m_Content;

		public IXUIButton m_OKButton;

		public IXUILabel m_OKLabel;

		public IXUIButton m_CancelButton;

		public IXUILabel m_CancelLabel;

		public IXUICheckBox m_NoTip;

		private void Awake()
		{
			m_Content = transform.Find("Bg/Content").GetComponent<IXUILabel>();
			m_OKButton = transform.Find("Bg/OK").GetComponent<IXUIButton>();
			m_OKLabel = transform.Find("Bg/OK/Label").GetComponent<IXUILabel>();
			m_CancelButton = transform.Find("Bg/Cancel").GetComponent<IXUIButton>();
			m_CancelLabel = transform.Find("Bg/Cancel/Label").GetComponent<IXUILabel>();
			m_NoTip = transform.Find("Bg/NoTip").GetComponent<IXUICheckBox>();
		}
	}
}
