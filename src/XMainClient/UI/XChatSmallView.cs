using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
	// The small chat window of the HUD. It can be forced to show while the HUD is away (fishing); a
	// fake hide (out of sight, still loaded and shown) changes nothing here.
	public class XChatSmallView : DlgBase<XChatSmallView, XChatSmallBehaviour>
	{
		public override string fileName
		{
			get
			{
				return "GameSystem/ChatSmall";
			}
		}

		public void SetForceShow(bool force)
		{
			if (force)
			{
				SetVisible(true, true);
			}
		}

		public void SetFakeHide(bool hide)
		{
		}
	}

	public class XChatSmallBehaviour : DlgBehaviourBase
	{
	}
}
