/*
 * Finds the battle HUD's time-left label on Awake, for BattleMain.SetLeftTime to fill.
 */
using UILib;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
	public class BattleMainBehaviour : DlgBehaviourBase
	{
		public IXUILabel m_LeftTime;

		private void Awake()
		{
			m_LeftTime = transform.Find("LeftTime").GetComponent("XUILabel") as IXUILabel;
		}
	}
}
