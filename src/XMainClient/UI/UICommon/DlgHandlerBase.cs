using System.Collections.Generic;
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient.UI.UICommon
{
	// A part of a dialog with its own lifecycle: a tab page, a tip, a sub-view. With a FileName its
	// panel is the prefab the loader makes, a child of the parent; without, the parent is its panel.
	public class DlgHandlerBase : IDlgHandlerMgr
	{
		public GameObject PanelObject { get; private set; }

		// The pool of 3D avatars this handler shows, while it holds one.
		protected int m_dummPool = -1;

		// The handlers made under this one, ticked with it.
		private readonly List<DlgHandlerBase> m_handlers = new List<DlgHandlerBase>();

		public Transform transform
		{
			get
			{
				return PanelObject.transform;
			}
		}

		protected virtual string FileName
		{
			get
			{
				return string.Empty;
			}
		}

		public static T EnsureCreate<T>(ref T handler, GameObject parent, IDlgHandlerMgr parentMgr = null, bool visible = false) where T : DlgHandlerBase, new()
		{
			if (handler == null)
			{
				handler = new T();
				handler.Load(parent);
				if (parentMgr != null)
				{
					parentMgr.RegisterHandler(handler);
				}
			}
			handler.SetVisible(visible);
			return handler;
		}

		public static T EnsureCreate<T>(ref T handler, Transform parent, bool visible = false, IDlgHandlerMgr parentMgr = null) where T : DlgHandlerBase, new()
		{
			return EnsureCreate(ref handler, parent.gameObject, parentMgr, visible);
		}

		public static void EnsureUnload<T>(ref T handler) where T : DlgHandlerBase
		{
			if (handler != null)
			{
				handler.OnUnload();
				handler = null;
			}
		}

		private void Load(GameObject parent)
		{
			if (string.IsNullOrEmpty(FileName))
			{
				PanelObject = parent;
			}
			else
			{
				PanelObject = XSingleton<XResourceLoaderMgr>.singleton.CreateFromPrefab(FileName);
				PanelObject.transform.parent = parent.transform;
			}
			PanelObject.SetActive(false);
			Init();
			RegisterEvent();
		}

		public void Alloc3DAvatarPool(string user, uint count = 1u)
		{
			XSingleton<X3DAvatarMgr>.singleton.AllocDummyPool(ref m_dummPool, user, count);
		}

		public void Return3DAvatarPool()
		{
			XSingleton<X3DAvatarMgr>.singleton.ReturnDummyPool(ref m_dummPool);
		}

		public bool IsVisible()
		{
			return PanelObject != null && PanelObject.activeSelf;
		}

		public void SetVisible(bool isVisible)
		{
			if (isVisible == IsVisible())
			{
				return;
			}
			if (isVisible)
			{
				PanelObject.SetActive(true);
				OnShow();
			}
			else
			{
				OnHide();
				PanelObject.SetActive(false);
			}
		}

		protected virtual void Init()
		{
		}

		public virtual void RegisterEvent()
		{
		}

		public virtual void UnRegisterEvent()
		{
		}

		protected virtual void OnShow()
		{
		}

		protected virtual void OnHide()
		{
		}

		public virtual void OnUnload()
		{
			if (IsVisible())
			{
				SetVisible(false);
			}
		}

		public virtual void StackRefresh()
		{
		}

		public virtual void RefreshData()
		{
		}

		public void RegisterHandler(DlgHandlerBase handler)
		{
			if (!m_handlers.Contains(handler))
			{
				m_handlers.Add(handler);
			}
		}

		// Ticks the visible handlers made under this one.
		public virtual void OnUpdate()
		{
			UpdateHandlers(m_handlers);
		}

		internal static void UpdateHandlers(List<DlgHandlerBase> handlers)
		{
			foreach (DlgHandlerBase handler in handlers.ToArray())
			{
				if (handler.IsVisible())
				{
					handler.OnUpdate();
				}
			}
		}
	}
}
