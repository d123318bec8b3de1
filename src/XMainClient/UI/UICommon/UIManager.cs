using System.Collections.Generic;
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient.UI.UICommon
{
	// Keeps the loaded dialogs under one root and ticks the visible ones.
	public class UIManager : XSingleton<UIManager>
	{
		private readonly List<IXUIDlg> _dialogs = new List<IXUIDlg>();

		private Transform _root;

		public Transform UIRoot
		{
			get
			{
				if (_root == null)
				{
					_root = new GameObject("UIRoot").transform;
				}
				return _root;
			}
		}

		public void OnLoaded(IXUIDlg dlg)
		{
			_dialogs.Add(dlg);
		}

		public void OnUnloaded(IXUIDlg dlg)
		{
			_dialogs.Remove(dlg);
		}

		public void Update(float deltaTime)
		{
			foreach (IXUIDlg dlg in _dialogs.ToArray())
			{
				if (dlg.IsVisible())
				{
					dlg.OnUpdate();
				}
			}
		}
	}
}
