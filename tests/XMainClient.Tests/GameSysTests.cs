using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
using Xunit;
using static XMainClient.Tests.GameHost;

namespace XMainClient.Tests
{
	// Going to a system, the HUD's red points, dialogs shown over others, tab groups.
	public class GameSysTests
	{
		private static Transform Hud
		{
			get
			{
				return XMainInterface.singleton.uiBehaviour.m_SysGrid;
			}
		}

		[Fact]
		public void AHudIconShowsItsSystemsDialogAndASystemWithoutOneIsRecorded()
		{
			GameHost.Boot();
			XMainInterface.singleton.SetVisible(true, true);

			Widget<XUIButton>(Hud, "XSys_Equip_Inherit").Click();
			Assert.True(EquipCreateDlg.singleton.IsVisible());
			Widget<XUIButton>(Hud, "XSys_Fashion").Click();
			Assert.Equal(XSysDefine.XSys_Fashion, XSingleton<XGameSysMgr>.singleton.OpenedSystem);

			EquipCreateDlg.singleton.SetVisible(false, true);
			XMainInterface.singleton.SetVisible(false, true);
		}
	}
}
