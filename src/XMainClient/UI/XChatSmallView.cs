using XMainClient.UI.UICommon;

namespace XMainClient.UI
{
	// The small chat window of the HUD. It can be forced to show while the HUD is away (fishing), and
	// be hidden without closing (FakeHide: it stays loaded and shown, out of sight).
	public class XChatSmallView : DlgBase<XChatSmallView, XChatSmallBehaviour>
	{
		public bool ForceShow { get; private set; }

		public bool FakeHide { get; private set; }

		public override string fileName
		{
			get
			{
				return "GameSystem/ChatSmall";
			}
		}

		public void SetForceShow(bool force)
		{
			ForceShow = force;
			if (force)
			{
				SetVisible(true, true);
			}
		}

		public void SetFakeHide(bool hide)
		{
			FakeHide = hide;
		}
	}

	public class XChatSmallBehaviour : DlgBehaviourBase
	{
	}
}
