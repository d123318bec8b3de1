using UILib;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient
{
	// What a shared picture shows behind it.
	public enum ShareBgType
	{
		NoneType,
		LuckyGacha
	}

	// Which part of the game asked for a share, told back when the share is done.
	public enum ShareCallBackType
	{
		Normal,
		CallFromGacha
	}

	// The photo share's data: the background the next share shows, and the sprite it shows (0: none).
	public class XScreenShotShareDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XScreenShotShareDocument");

		public ShareBgType CurShareBgType;

		public uint SpriteID;

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		// Whether there is a sprite to show in the share.
		public bool ExistSpriteID()
		{
			return SpriteID != 0u;
		}
	}
}

namespace XMainClient.UI
{
	// The photo share dialog of the hall.
	public class ScreenShotShareView : DlgBase<ScreenShotShareView, ScreenShotShareBehaviour>
	{
		public override string fileName
		{
			get
			{
				return "Common/ScreenShotShare";
			}
		}
	}

	public class ScreenShotShareBehaviour : DlgBehaviourBase
	{
	}

	// The share of a moment (a dungeon's end, a gacha's prize): the screen is captured as it shows;
	// its button shares the picture, the other closes.
	public class DungeonShareView : DlgBase<DungeonShareView, DungeonShareBehaviour>
	{
		public override string fileName
		{
			get
			{
				return "Common/DungeonShare";
			}
		}

		public override void RegisterEvent()
		{
			base.RegisterEvent();
			uiBehaviour.m_ShareBtn.RegisterClickEventHandler(OnShareClicked);
			uiBehaviour.m_CloseBtn.RegisterClickEventHandler(OnCloseClicked);
		}

		protected override void OnShow()
		{
			base.OnShow();
			XSingleton<XScreenShotMgr>.singleton.CaptureScreenshot();
		}

		private bool OnShareClicked(IXUIButton btn)
		{
			XSingleton<XScreenShotMgr>.singleton.ShareScreen(false);
			return true;
		}

		private bool OnCloseClicked(IXUIButton btn)
		{
			SetVisible(false, true);
			return true;
		}
	}

	public class DungeonShareBehaviour : DlgBehaviourBase
	{
		public IXUIButton m_ShareBtn;

		public IXUIButton m_CloseBtn;

		private void Awake()
		{
			m_ShareBtn = transform.Find("Bg/Share").GetComponent<IXUIButton>();
			m_CloseBtn = transform.Find("Bg/Close").GetComponent<IXUIButton>();
		}
	}
}
