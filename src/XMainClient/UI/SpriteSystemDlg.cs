namespace XMainClient.UI
{
	// The sprite system's dialog, in its plainest form: it hosts the advance page, shown with it for
	// the sprite selected when the player has one; the page's own Close closes the dialog too.
	public class SpriteSystemDlg : TabDlgBase<SpriteSystemDlg, TabDlgBehaviour>
	{
		public SpriteAdvanceHandler _SpriteAdvanceHandler;

		public override string fileName
		{
			get
			{
				return "GameSystem/SpriteSystem/SpriteSystemDlg";
			}
		}

		protected override void Init()
		{
			DlgHandlerBase.EnsureCreate(ref _SpriteAdvanceHandler, uiBehaviour.transform, false, this);
		}

		protected override void OnShow()
		{
			XSpriteSystemDocument doc = XDocuments.GetSpecificDocument<XSpriteSystemDocument>(XSpriteSystemDocument.uuID);
			_SpriteAdvanceHandler.SetVisible(doc.ObtainCurrentSelectSprite() != null);
		}

		protected override void OnHide()
		{
			_SpriteAdvanceHandler.SetVisible(false);
		}

		protected override void OnUnload()
		{
			DlgHandlerBase.EnsureUnload(ref _SpriteAdvanceHandler);
		}
	}
}
