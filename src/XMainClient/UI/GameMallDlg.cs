using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
	// The game mall. Its gacha tab (GameMallGachaHandler) is the one this build holds: it shows
	// with the dialog.
	internal class GameMallDlg : TabDlgBase<GameMallDlg, TabDlgBehaviour>
	{
		public GameMallGachaHandler _gachaHandler;

		public override string fileName
		{
			get
			{
				return "GameSystem/GameMallDlg";
			}
		}

		protected override void Init()
		{
			DlgHandlerBase.EnsureCreate(ref _gachaHandler, uiBehaviour.transform, false, this);
		}

		protected override void OnShow()
		{
			_gachaHandler.SetVisible(true);
		}

		protected override void OnHide()
		{
			_gachaHandler.SetVisible(false);
		}

		protected override void OnUnload()
		{
			DlgHandlerBase.EnsureUnload(ref _gachaHandler);
		}

		public override void OnUpdate()
		{
			if (_gachaHandler != null && _gachaHandler.IsVisible())
			{
				_gachaHandler.OnUpdate();
			}
		}
	}
}
