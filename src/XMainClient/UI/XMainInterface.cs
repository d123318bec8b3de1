using UILib;
using UnityEngine;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient.UI
{
	// The main HUD in the hall: the systems' icons and their red points, the activity (H5) buttons,
	// the promotion button, the task panel, and the dragon soul button with its casting bar.
	// A part of the game may add to it in a file of its own (partial).
	public partial class XMainInterface : DlgBase<XMainInterface, XMainInterfaceBehaviour>
	{
		public TaskNaviHandler _TaskNaviHandler;

		private float _dragonSoulBarStart;

		private float _dragonSoulBarTime;

		public override string fileName
		{
			get
			{
				return "GameSystem/MainInterface";
			}
		}

		protected override void Init()
		{
			base.Init();
			DlgHandlerBase.EnsureCreate(ref _TaskNaviHandler, uiBehaviour.m_TaskNavi, true, this);
			uiBehaviour.m_DragonSoulBar.SetVisible(false);
			foreach (XSysDefine sys in System.Enum.GetValues(typeof(XSysDefine)))
			{
				foreach (Transform grid in new Transform[] { uiBehaviour.m_SysGrid, uiBehaviour.m_H5Grid })
				{
					IXUIButton icon = grid.Find(sys.ToString()).GetComponent<IXUIButton>();
					icon.ID = (ulong)sys;
					icon.RegisterClickEventHandler(OnSysIconClicked);
				}
			}
			uiBehaviour.m_H5Grid.Find(XSysDefine.XSys_RandomBossInvited.ToString()).GetComponent<IXUIButton>().RegisterClickEventHandler(OnRandomBossInvitedClicked);
		}

		// The HUD shows each system as it stands, with its red point.
		protected override void OnShow()
		{
			base.OnShow();
			foreach (XSysDefine sys in System.Enum.GetValues(typeof(XSysDefine)))
			{
				RefreshSysOpen(sys);
				RefreshSysRedPoint(sys, XSingleton<XGameSysMgr>.singleton.GetSysRedPointState(sys));
			}
		}

		// A system's icon shows while the server has it open; its activity button as
		// RefreshH5ButtonState says, and the dragon soul button as SetDragonSoulBtn says.
		public void RefreshSysOpen(XSysDefine sys)
		{
			uiBehaviour.m_SysGrid.Find(sys.ToString()).gameObject.SetActive(XSingleton<XGameSysMgr>.singleton.IsSystemOpened(sys));
			RefreshH5ButtonState(sys, true);
			if (sys == XSysDefine.XSys_DragonSpirit)
			{
				SetDragonSoulBtn();
			}
		}

		// A system's icon or activity button (its id as the button's ID) takes the player to the system.
		public bool OnSysIconClicked(IXUIButton btn)
		{
			XSingleton<XGameSysMgr>.singleton.OpenSystem((XSysDefine)btn.ID, 0UL);
			return true;
		}

		// An activity's button shows while its system is open (the invitations' while there are some, the
		// guild boss's while it lives); its red point, when asked for, as the system's.
		public void RefreshH5ButtonState(XSysDefine sys, bool redpoint = true)
		{
			if (!IsLoaded())
			{
				return;
			}
			Transform btn = uiBehaviour.m_H5Grid.Find(sys.ToString());
			btn.gameObject.SetActive(XSingleton<XGameSysMgr>.singleton.IsSystemOpened(sys));
			btn.Find("RedPoint").gameObject.SetActive(redpoint && XSingleton<XGameSysMgr>.singleton.GetSysRedPointState(sys));
			if (sys == XSysDefine.XSys_RandomBossInvited)
			{
				bool invited = XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID).InvitedCount > 0;
				btn.gameObject.SetActive(btn.gameObject.activeSelf && invited);
				btn.Find("RedPoint").gameObject.SetActive(redpoint && invited);
			}
			if (sys == XSysDefine.XSys_RandBoss_GuildBoss)
			{
				btn.gameObject.SetActive(btn.gameObject.activeSelf && !XDocuments.GetSpecificDocument<XRandomBossDocument>(XRandomBossDocument.uuID).IsDeadGuildBoss);
			}
		}

		private bool OnRandomBossInvitedClicked(IXUIButton btn)
		{
			DlgBase<RandomBossTeamInvitedListView, RandomBossTeamInvitedListBehaviour>.singleton.SetVisible(true, true);
			return true;
		}

		public void RefreshSysRedPoint(XSysDefine sys, bool state)
		{
			if (IsLoaded())
			{
				uiBehaviour.m_SysGrid.Find(sys + "/RedPoint").gameObject.SetActive(state);
			}
		}

		public void SetPromotionButtonVisible(bool visible)
		{
			if (IsLoaded())
			{
				uiBehaviour.m_PromotionBtn.SetVisible(visible);
			}
		}

		// The dragon soul button shows once the dragon spirit system is open.
		public void SetDragonSoulBtn()
		{
			if (IsLoaded())
			{
				uiBehaviour.m_DragonSoulBtn.SetVisible(XSingleton<XGameSysMgr>.singleton.IsSystemOpened(XSysDefine.XSys_DragonSpirit));
			}
		}

		// A dragon soul skill is being cast for time seconds: the bar fills as it goes.
		public void StarDragonSoulBar(float time)
		{
			if (!IsLoaded())
			{
				return;
			}
			_dragonSoulBarStart = Time.time;
			_dragonSoulBarTime = time;
			uiBehaviour.m_DragonSoulBar.value = 0f;
			uiBehaviour.m_DragonSoulBar.SetVisible(true);
		}

		public void EndDragonSoulBar()
		{
			if (IsLoaded())
			{
				uiBehaviour.m_DragonSoulBar.SetVisible(false);
			}
		}

		public override void OnUpdate()
		{
			base.OnUpdate();
			if (uiBehaviour.m_DragonSoulBar.IsVisible())
			{
				float elapsed = Time.time - _dragonSoulBarStart;
				uiBehaviour.m_DragonSoulBar.value = _dragonSoulBarTime > 0f ? System.Math.Min(elapsed / _dragonSoulBarTime, 1f) : 1f;
			}
		}
	}

	public class XMainInterfaceBehaviour : DlgBehaviourBase
	{
		// The systems' icons, each named after its XSysDefine, with a RedPoint child.
		public Transform m_SysGrid;

		// The activities' buttons, named as the icons.
		public Transform m_H5Grid;

		public Transform m_TaskNavi;

		public IXUIButton m_PromotionBtn;

		public IXUIButton m_DragonSoulBtn;

		public IXUIProgress m_DragonSoulBar;

		private void Awake()
		{
			m_SysGrid = transform.Find("SysGrid");
			m_H5Grid = transform.Find("H5Grid");
			m_TaskNavi = transform.Find("TaskNavi");
			m_PromotionBtn = transform.Find("PromotionBtn").GetComponent<IXUIButton>();
			m_DragonSoulBtn = transform.Find("DragonSoulBtn").GetComponent<IXUIButton>();
			m_DragonSoulBar = transform.Find("DragonSoulBar").GetComponent<IXUIProgress>();
		}
	}

	// The HUD's task panel; TaskHandler is its list of the player's tasks, when there is one.
	public class TaskNaviHandler : DlgHandlerBase
	{
		public DlgHandlerBase TaskHandler;
	}
}

namespace XMainClient
{
	// The main HUD's data. A full-screen dialog refreshed on top of it tells it; nothing here needs it.
	public class XMainInterfaceDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XMainInterfaceDocument");

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		public void OnTopUIRefreshed(IXUIDlg dlg)
		{
		}
	}
}
