using UILib;
using UnityEngine;
using XMainClient.UI.UICommon;

namespace XMainClient
{
	// The boss battle's HUD part: the time left in the battle.
	public class BattleWorldBossHandler : DlgHandlerBase
	{
		private IXUILabel m_LeftTime;

		public bool active
		{
			get
			{
				return IsVisible();
			}
		}

		protected override void Init()
		{
			base.Init();
			m_LeftTime = transform.Find("LeftTime").GetComponent<IXUILabel>();
		}

		// Seconds left, shown as m:ss.
		public void SetLeftTime(uint leftTime)
		{
			m_LeftTime.SetText(string.Format("{0}:{1:00}", leftTime / 60u, leftTime % 60u));
		}
	}
}
