/*
 * Records which shop the mall opens at, then loads and shows the dialog through the shared dialog
 * base.
 */
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient.UI
{
	// The mall, opened at one of its shops.
	internal class MallSystemDlg : TabDlgBase<MallSystemDlg, MallSystemBehaviour>
	{
		public XSysDefine CurrentShop { get; private set; }

		public override string fileName
		{
			get
			{
				return "GameSystem/MallSystemDlg";
			}
		}

		public void ShowShopSystem(XSysDefine shop, ulong itemID = 0UL)
		{
			// Set even when the dialog is already shown; SetVisible then returns early, so only
			// the shop changes.
			CurrentShop = shop;
			SetVisible(true, true);
		}
	}

	internal class MallSystemBehaviour : TabDlgBehaviour
	{
	}
}
