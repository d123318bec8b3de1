using UnityEngine;
using XMainClient.UI;
using XMainClient.UI.UICommon;
using XUtliPoolLib;
using Xunit;
using static XMainClient.Tests.GameHost;

namespace XMainClient.Tests
{
	// Going to a system from the HUD.
	public class GameSysTests
	{
		/// <summary>
		/// The grid of the HUD's system icons. Each icon is found by the name of its XSysDefine
		/// value.
		/// </summary>
		private static Transform Hud
		{
			get
			{
				return XMainInterface.singleton.uiBehaviour.m_SysGrid;
			}
		}

		// The server opens a system: its icon shows its dialog; the dialog's close button hides it,
		// and the icon shows it again.
		private static void ClosesAndShowsAgain<TDlg, TBehaviour>(XSysDefine sys)
			where TDlg : DlgBase<TDlg, TBehaviour>, new() where TBehaviour : DlgBehaviourBase
		{
			TDlg dlg = DlgBase<TDlg, TBehaviour>.singleton;
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)sys);
			Widget<XUIButton>(Hud, sys.ToString()).Click();
			Assert.True(dlg.IsVisible());
			Widget<XUIButton>(dlg.uiBehaviour.transform, "Bg/Close").Click();
			Assert.False(dlg.IsVisible());
			Widget<XUIButton>(Hud, sys.ToString()).Click();
			Assert.True(dlg.IsVisible());
			dlg.SetVisible(false, true);
		}

		[Fact]
		public void AHudIconShowsItsSystemsDialogAndASystemWithoutOneIsRecorded()
		{
			GameHost.Boot();
			// The level is set before the systems are opened and before the HUD is shown.
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Level = 30;
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_GameMall_Gacha);
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_Fashion);
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_Mall_CharmPK);
			// The icons are looked up under the shown HUD, so it must be visible before any click.
			XMainInterface.singleton.SetVisible(true, true);

			Widget<XUIButton>(Hud, "XSys_GameMall_Gacha").Click();
			Assert.True(GameMallDlg.singleton.IsVisible());
			Widget<XUIButton>(Hud, "XSys_Fashion").Click();
			Assert.Equal(XSysDefine.XSys_Fashion, XSingleton<XGameSysMgr>.singleton.OpenedSystem);
			// an activity's button goes to its system as an icon does
			Widget<XUIButton>(XMainInterface.singleton.uiBehaviour.m_H5Grid, "XSys_Mall_CharmPK").Click();
			// An activity button sets the opened system just as a HUD icon does.
			Assert.Equal(XSysDefine.XSys_Mall_CharmPK, XSingleton<XGameSysMgr>.singleton.OpenedSystem);

			// the server closes a system: its icon hides and opens nothing, and the dragon soul button
			// hides with the dragon spirit
			XSingleton<XGameSysMgr>.singleton.CloseSystem((int)XSysDefine.XSys_Fashion);
			XSingleton<XGameSysMgr>.singleton.CloseSystem((int)XSysDefine.XSys_DragonSpirit);
			Assert.False(Shown(Hud, "XSys_Fashion"));
			// A hidden icon's click opens nothing: the opened system stays the CharmPK one the
			// activity button set.
			Widget<XUIButton>(Hud, "XSys_Fashion").Click();
			Assert.Equal(XSysDefine.XSys_Mall_CharmPK, XSingleton<XGameSysMgr>.singleton.OpenedSystem);
			Assert.False(XMainInterface.singleton.uiBehaviour.m_DragonSoulBtn.IsVisible());
			// Closing some systems leaves the icons of the others shown.
			Assert.True(Shown(Hud, "XSys_GameMall_Gacha"));

			// Everything this test showed is hidden again, since the singletons carry their
			// visibility into the next test.
			GameMallDlg.singleton.SetVisible(false, true);
			MallSystemDlg.singleton.SetVisible(false, true);
			XMainInterface.singleton.SetVisible(false, true);
		}

		[Fact]
		public void TheMallTheItemDialogTheSmithyAndTheSpriteSystemCloseAndShowAgainFromTheHud()
		{
			GameHost.Boot();
			// The profession must be set before the smithy's refresh reads it.
			XSingleton<XAttributeMgr>.singleton.XPlayerData.Profession = (TALNEVEX.RoleType)1;
			// the smithy keeps the profession it showed last (read once, maybe before a test set one)
			XEquipInheritDoc.Doc.RefreshEquipSuitListUIByProf(1, false);
			XMainInterface.singleton.SetVisible(true, true);

			// Each dialog type must be paired with the behaviour type it derives from DlgBase
			// with.
			ClosesAndShowsAgain<GameMallDlg, TabDlgBehaviour>(XSysDefine.XSys_GameMall_Gacha);
			ClosesAndShowsAgain<MallSystemDlg, MallSystemBehaviour>(XSysDefine.XSys_Mall_Tear);
			ClosesAndShowsAgain<ItemSystemDlg, TabDlgBehaviour>(XSysDefine.XSys_Equip_Reforge);
			ClosesAndShowsAgain<EquipCreateDlg, TabDlgBehaviour>(XSysDefine.XSys_Equip_Inherit);
			ClosesAndShowsAgain<SpriteSystemDlg, TabDlgBehaviour>(XSysDefine.XSys_SpriteSystem);
			XMainInterface.singleton.SetVisible(false, true);
		}
	}
}
