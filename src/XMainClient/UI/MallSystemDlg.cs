using UILib;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient.UI
{
	// The mall, opened at one of its shops.
	internal class MallSystemDlg : DlgBase<MallSystemDlg, MallSystemBehaviour>
	{
		public XSysDefine CurrentShop { get; private set; }

		public override string fileName
		{
			get
			{
				return "GameSystem/MallSystemDlg";
			}
		}

		public override void RegisterEvent()
		{
			uiBehaviour.m_Close.RegisterClickEventHandler(OnCloseClicked);
		}

		private bool OnCloseClicked(IXUIButton btn)
		{
			SetVisible(false, true);
			return true;
		}

		public void ShowShopSystem(XSysDefine shop, ulong itemID = 0UL)
		{
			CurrentShop = shop;
			SetVisible(true, true);
		}
	}

	internal class MallSystemBehaviour : DlgBehaviourBase
	{
		public IXUIButton m_Close;

		private void Awake()
		{
			m_Close = transform.Find("Bg/Close").GetComponent<IXUIButton>();
		}
	}
}
