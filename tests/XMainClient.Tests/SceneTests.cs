/*
 * Drives the client through two scene changes that the server sends and checks which HUD shows in
 * each. Entering scene 13512 must show the battle HUD and hide the hall's. Entering scene 1 must
 * swap the HUDs back and send exactly one battle-pass request and one dragon-soul request. The
 * counts are read only after the battle is entered, so the test counts just the requests sent on
 * the way back into the hall.
 */
using TALNEVEX;
using XMainClient.UI;
using XUtliPoolLib;
using Xunit;

namespace XMainClient.Tests
{
	public class SceneTests
	{
		[Fact]
		public void TheServersSceneChangeTakesTheClientIntoABattleWithItsHudAndBackIntoTheHall()
		{
			GameHost.Boot();
			// The dragon spirit system is opened before any scene change, so that its dragon-soul
			// request can be sent when the hall is entered.
			XSingleton<XGameSysMgr>.singleton.SetSysOpen((int)XSysDefine.XSys_DragonSpirit);
			uint passType = new RpcC2G_BattlePassInfo().GetRpcType();
			uint soulType = new RpcC2G_GetDragonSoul().GetRpcType();

			GameHost.EnterScene(13512u);
			Assert.Equal(13512u, XSingleton<XScene>.singleton.SceneID);
			Assert.True(BattleMain.singleton.IsVisible());
			Assert.False(XMainInterface.singleton.IsVisible());
			int pass = GameHost.Server.CountSent(passType);
			int souls = GameHost.Server.CountSent(soulType);

			// the hall: its HUD, the pass and the dragon souls asked for
			GameHost.EnterScene(1u);
			Assert.True(XMainInterface.singleton.IsVisible());
			Assert.False(BattleMain.singleton.IsVisible());
			Assert.Equal(pass + 1, GameHost.Server.CountSent(passType));
			Assert.Equal(souls + 1, GameHost.Server.CountSent(soulType));
		}
	}
}
