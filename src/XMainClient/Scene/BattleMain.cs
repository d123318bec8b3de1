using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
	// The battle HUD: the time left in the level.
	public partial class BattleMain : DlgBase<BattleMain, BattleMainBehaviour>
	{
		public override string fileName
		{
			get
			{
				return "Battle/BattleDlg";
			}
		}

		// Shows the time left as m:ss (noticeTime: from when it would blink; nothing blinks).
		public void SetLeftTime(uint leftTime, int noticeTime = -1)
		{
			if (IsLoaded())
			{
				uiBehaviour.m_LeftTime.SetText(string.Format("{0}:{1:00}", leftTime / 60u, leftTime % 60u));
			}
		}
	}
}
