using System.Collections.Generic;
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient.UI.UICommon
{
	// Keeps the loaded dialogs under one root and ticks the visible ones.
	public class UIManager : XSingleton<UIManager>
	{
		/// <summary>
		/// OnLoaded adds without checking for duplicates. A dialog loaded twice is listed twice and
		/// updated twice per frame.
		/// </summary>
		private readonly List<IXUIDlg> _dialogs = new List<IXUIDlg>();

		private Transform _root;

		private readonly List<GameObject> _hiddenWithOutCall = new List<GameObject>();

		// The shown dialogs that keep a place on the stack (pushstack), the top one last.
		private readonly List<IXUIDlg> _stack = new List<IXUIDlg>();

		public Transform UIRoot
		{
			get
			{
				// Unity's == also treats a destroyed root as null, so a root lost with its scene
				// is recreated here.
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

		public void PushToStack(IXUIDlg dlg)
		{
			// Removing before adding moves a dialog that is pushed again to the top and keeps it
			// listed once.
			_stack.Remove(dlg);
			_stack.Add(dlg);
		}

		// A dialog hides: if it was the top of the stack, the one below it, now on top, refreshes.
		public void PopFromStack(IXUIDlg dlg)
		{
			int index = _stack.IndexOf(dlg);
			if (index < 0)
			{
				return;
			}
			_stack.RemoveAt(index);
			// After the removal, index == Count means the removed dialog was on top. With [A, B,
			// C], popping C refreshes B, while popping B refreshes nothing.
			if (index == _stack.Count && index > 0 && _stack[index - 1].IsVisible())
			{
				_stack[index - 1].StackRefresh();
			}
		}

		// Hides every shown dialog, as a cut-scene does, without their OnHide: they come back as they were.
		public void HideAllUIWithOutCall()
		{
			for (int i = 0; i < UIRoot.childCount; i++)
			{
				GameObject go = UIRoot.GetChild(i).gameObject;
				// Only active children are recorded, so Restore leaves dialogs hidden if they were
				// already hidden.
				if (go.activeSelf)
				{
					go.SetActive(false);
					_hiddenWithOutCall.Add(go);
				}
			}
		}

		public void RestoreAllUIWithOutCall()
		{
			foreach (GameObject go in _hiddenWithOutCall)
			{
				go.SetActive(true);
			}
			_hiddenWithOutCall.Clear();
		}

		// Leaving a scene: its UI goes with it (the root is the scene's), each dialog made anew when next shown.
		public void OnLeaveScene()
		{
			// Loops over a copy, so dialogs that unload (or load) during the loop do not break the
			// enumeration.
			foreach (IXUIDlg dlg in _dialogs.ToArray())
			{
				dlg.UnLoad(false);
			}
			// The recorded objects belonged to the scene that is being left.
			_hiddenWithOutCall.Clear();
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
