using System.Collections.Generic;
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient.UI.UICommon
{
	// A dialog: one instance each, its view made on first show from fileName (the loader makes the
	// prefab's plain layout; the behaviour's Awake finds, and so creates, the other widgets).
	public abstract class DlgBase<TDlgClass, TUIBehaviour> : IDlgHandlerMgr, IXUIDlg where TDlgClass : new() where TUIBehaviour : DlgBehaviourBase
	{
		private static readonly TDlgClass s_instance = new TDlgClass();

		public static TDlgClass singleton
		{
			get
			{
				return s_instance;
			}
		}

		protected TUIBehaviour m_uiBehaviour;

		// The pool of 3D avatars this dialog shows, while it holds one.
		protected int m_dummPool = -1;

		// The handlers made under this dialog, ticked with it.
		private readonly List<DlgHandlerBase> m_handlers = new List<DlgHandlerBase>();

		public TUIBehaviour uiBehaviour
		{
			get
			{
				return m_uiBehaviour;
			}
		}

		public virtual string fileName
		{
			get
			{
				return string.Empty;
			}
		}

		public virtual int sysid
		{
			get
			{
				return 0;
			}
		}

		public virtual bool hideMainMenu
		{
			get
			{
				return false;
			}
		}

		public virtual bool pushstack
		{
			get
			{
				return false;
			}
		}

		public virtual bool fullscreenui
		{
			get
			{
				return false;
			}
		}

		public virtual bool autoload
		{
			get
			{
				return false;
			}
		}

		public virtual bool isMainUI
		{
			get
			{
				return false;
			}
		}

		public virtual int layer
		{
			get
			{
				return 1;
			}
		}

		public virtual int group
		{
			get
			{
				return 0;
			}
		}

		public bool IsLoaded()
		{
			return m_uiBehaviour != null;
		}

		public bool IsVisible()
		{
			return IsLoaded() && uiBehaviour.gameObject.activeSelf;
		}

		public void Load()
		{
			if (IsLoaded())
			{
				return;
			}
			GameObject go = XSingleton<XResourceLoaderMgr>.singleton.CreateFromPrefab(fileName);
			go.transform.parent = XSingleton<UIManager>.singleton.UIRoot;
			// the view wakes shown, as a prefab does when it is made, and is hidden till shown
			m_uiBehaviour = go.AddComponent<TUIBehaviour>();
			go.SetActive(false);
			Init();
			RegisterEvent();
			OnLoad();
			XSingleton<UIManager>.singleton.OnLoaded(this);
		}

		// bTransferRef: whether the view's references pass on to a reload; a new view is made each load.
		public void UnLoad(bool bTransferRef = false)
		{
			if (!IsLoaded())
			{
				return;
			}
			if (IsVisible())
			{
				SetVisible(false, true);
			}
			OnUnload();
			XSingleton<UIManager>.singleton.OnUnloaded(this);
			Object.Destroy(m_uiBehaviour.gameObject);
			m_uiBehaviour = null;
			m_handlers.Clear();
		}

		public void SetVisible(bool isVisible, bool bEnableAuto = true)
		{
			if (isVisible)
			{
				Load();
				if (IsVisible())
				{
					return;
				}
				uiBehaviour.gameObject.SetActive(true);
				OnShow();
				if (pushstack)
				{
					XSingleton<UIManager>.singleton.PushToStack(this);
				}
			}
			else if (IsVisible())
			{
				OnHide();
				uiBehaviour.gameObject.SetActive(false);
				XSingleton<UIManager>.singleton.PopFromStack(this);
			}
		}

		// No animation is played: the dialog shows or hides at once, then the callback runs.
		public void SetVisibleWithAnimation(bool isVisible, DlgBase<TDlgClass, TUIBehaviour>.OnAnimationOver finishEventHandler = null)
		{
			SetVisible(isVisible, true);
			if (finishEventHandler != null)
			{
				finishEventHandler();
			}
		}

		public delegate void OnAnimationOver();

		public void Alloc3DAvatarPool(string user, uint count = 1u)
		{
			XSingleton<X3DAvatarMgr>.singleton.AllocDummyPool(ref m_dummPool, user, count);
		}

		public void Return3DAvatarPool()
		{
			XSingleton<X3DAvatarMgr>.singleton.ReturnDummyPool(ref m_dummPool);
		}

		// The ids of the currencies the title bar shows over this dialog; none by default.
		public virtual int[] GetTitanBarItems()
		{
			return null;
		}

		protected virtual void Init()
		{
		}

		public virtual void RegisterEvent()
		{
		}

		protected virtual void UnRegisterEvent()
		{
		}

		protected virtual void OnLoad()
		{
		}

		protected virtual void OnShow()
		{
		}

		protected virtual void OnHide()
		{
		}

		protected virtual void OnUnload()
		{
		}

		public virtual void StackRefresh()
		{
		}

		public void RegisterHandler(DlgHandlerBase handler)
		{
			if (!m_handlers.Contains(handler))
			{
				m_handlers.Add(handler);
			}
		}

		// Ticks the visible handlers made under this dialog.
		public virtual void OnUpdate()
		{
			DlgHandlerBase.UpdateHandlers(m_handlers);
		}
	}
}
