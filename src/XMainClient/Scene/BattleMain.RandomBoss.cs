using TALNEVEX;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient.UI
{
	// The HUD's boss parts, shown anew in each scene: in a random boss's scene (rare or guild) the
	// player's team panel; in a boss's scene the rank view (the random boss document's guild rank) and
	// the battle's time left.
	public partial class BattleMain
	{
		private BattleWorldBossHandler m_BattleHandler;

		protected override void OnShow()
		{
			base.OnShow();
			XRandomBossDocument doc = XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID);
			XWorldBossDocument world = XDocuments.GetSpecificDocument<XWorldBossDocument>(XWorldBossDocument.uuID);
			bool boss = XSingleton<XScene>.singleton.SceneType == SceneType.SCENE_WORLDBOSS;
			DlgHandlerBase.EnsureCreate(ref doc.RandBossTeamHandler, uiBehaviour.transform.Find("RandomBossTeam"), world.IsRareBossScene() || world.IsGuildBossScene(), this);
			DlgHandlerBase.EnsureCreate(ref doc.RankHandler, uiBehaviour.transform.Find("WorldBossRank"), false, this);
			doc.RankHandler.RankSource = doc;
			doc.RankHandler.RankType = RankeType.RandomGuildBossGuildRank1;
			doc.RankHandler.SetVisible(boss);
			doc.BattleHandler = DlgHandlerBase.EnsureCreate(ref m_BattleHandler, uiBehaviour.transform.Find("WorldBossBattle"), boss, this);
			ShowMechaFightState();
		}

		protected override void OnHide()
		{
			XRandomBossDocument doc = XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID);
			doc.RandBossTeamHandler.SetVisible(false);
			doc.RankHandler.SetVisible(false);
			m_BattleHandler.SetVisible(false);
			base.OnHide();
		}

		protected override void OnUnload()
		{
			XRandomBossDocument doc = XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID);
			DlgHandlerBase.EnsureUnload(ref doc.RandBossTeamHandler);
			DlgHandlerBase.EnsureUnload(ref doc.RankHandler);
			DlgHandlerBase.EnsureUnload(ref m_BattleHandler);
			doc.BattleHandler = null;
			base.OnUnload();
		}
	}
}
