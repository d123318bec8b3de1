using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
	// The title bar over a full-screen dialog, with the player's currencies (DlgBase.GetTitanBarItems).
	public class TitanbarView : DlgBase<TitanbarView, TitanBarBehaviour>
	{
		public override string fileName
		{
			get
			{
				return "Common/TitanBar";
			}
		}
	}

	public class TitanBarBehaviour : DlgBehaviourBase
	{
	}
}
