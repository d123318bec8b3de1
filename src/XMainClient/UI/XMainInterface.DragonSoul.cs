using UILib;
using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
	// The main HUD's dragon soul button opens the list of the dragon souls' skills to play.
	public partial class XMainInterface
	{
		public XDragonSoulSkillListHandler _dragonSoulSkillHandler;

		public override void RegisterEvent()
		{
			base.RegisterEvent();
			uiBehaviour.m_DragonSoulBtn.RegisterClickEventHandler(OnDragonSoulBtnClicked);
		}

		protected override void OnUnload()
		{
			DlgHandlerBase.EnsureUnload(ref _dragonSoulSkillHandler);
			DlgHandlerBase.EnsureUnload(ref _TaskNaviHandler);
			base.OnUnload();
		}

		private bool OnDragonSoulBtnClicked(IXUIButton btn)
		{
			DlgHandlerBase.EnsureCreate(ref _dragonSoulSkillHandler, uiBehaviour.transform, true, this);
			return true;
		}
	}
}
