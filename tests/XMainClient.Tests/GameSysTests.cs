using UnityEngine;
using XMainClient.UI;
using XUtliPoolLib;
using Xunit;
using static XMainClient.Tests.GameHost;

namespace XMainClient.Tests
{
	// Going to a system from the HUD.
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
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Level = 30;
			XMainInterface.singleton.SetVisible(true, true);

			Widget<XUIButton>(Hud, "XSys_GameMall_Gacha").Click();
			Assert.True(GameMallDlg.singleton.IsVisible());
			Widget<XUIButton>(Hud, "XSys_Fashion").Click();
			Assert.Equal(XSysDefine.XSys_Fashion, XSingleton<XGameSysMgr>.singleton.OpenedSystem);

			GameMallDlg.singleton.SetVisible(false, true);
			XMainInterface.singleton.SetVisible(false, true);
		}
	}
}
