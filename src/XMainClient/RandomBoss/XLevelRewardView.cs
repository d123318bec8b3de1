using XMainClient.UI.UICommon;

namespace XMainClient
{
	// The level reward dialog at a scene's end: a random boss's result shows the guild boss's view or
	// the rare boss's.
	internal class XLevelRewardView : DlgBase<XLevelRewardView, XLevelRewardBehaviour>
	{
		private LevelRewardGuildBossHandler m_GuildBossHandler;

		private LevelRewardRareBossHandler m_RareBossHandler;

		public override string fileName
		{
			get
			{
				return "Battle/LevelRewardDlg";
			}
		}

		public void ShowRandomBossResult(bool guild)
		{
			SetVisible(true, true);
			DlgHandlerBase.EnsureCreate(ref m_GuildBossHandler, uiBehaviour.gameObject, this, false);
			DlgHandlerBase.EnsureCreate(ref m_RareBossHandler, uiBehaviour.gameObject, this, false);
			(guild ? (DlgHandlerBase)m_GuildBossHandler : m_RareBossHandler).SetVisible(true);
		}

		protected override void OnUnload()
		{
			DlgHandlerBase.EnsureUnload(ref m_GuildBossHandler);
			DlgHandlerBase.EnsureUnload(ref m_RareBossHandler);
			base.OnUnload();
		}
	}

	internal class XLevelRewardBehaviour : DlgBehaviourBase
	{
	}
}
