using System.Collections.Generic;
using UILib;
using UnityEngine;

namespace XUtliPoolLib
{
	// Copies of a template object, fetched for each item of a list and returned to be used again.
	public class XUIPool
	{
		public GameObject _tpl;

		public Vector3 TplPos;

		public int TplWidth;

		public int TplHeight;

		private GameObject _parent;

		private readonly List<GameObject> _used = new List<GameObject>();

		private readonly List<GameObject> _free = new List<GameObject>();

		public XUIPool(IXUITool uiTool)
		{
		}

		public int ActiveCount
		{
			get
			{
				return _used.Count;
			}
		}

		public void SetupPool(GameObject parent, GameObject tpl, uint count, bool bEffect = false)
		{
			_parent = parent != null ? parent : tpl.transform.parent.gameObject;
			_tpl = tpl;
			TplPos = tpl.transform.localPosition;
			tpl.SetActive(false);
		}

		public GameObject FetchGameObject(bool fadeIn = false)
		{
			GameObject go;
			if (_free.Count > 0)
			{
				go = _free[0];
				_free.RemoveAt(0);
			}
			else
			{
				go = Object.Instantiate(_tpl);
				go.transform.parent = _parent.transform;
			}
			go.SetActive(true);
			_used.Add(go);
			return go;
		}

		// Every copy is hidden and free. bChangeParent: the copies go back under the pool's parent, as the
		// callers that placed them under other objects (slots, a tab's child list) ask.
		public void ReturnAll(bool bChangeParent = false)
		{
			for (int i = 0; i < _used.Count; i++)
			{
				_used[i].SetActive(false);
				if (bChangeParent)
				{
					_used[i].transform.parent = _parent.transform;
				}
				_free.Add(_used[i]);
			}
			_used.Clear();
		}

		// Marks every copy free but leaves it shown; ActualReturnAll then hides those not fetched again.
		public void FakeReturnAll()
		{
			_free.AddRange(_used);
			_used.Clear();
		}

		public void ActualReturnAll(bool stayActive = false)
		{
			for (int i = 0; i < _free.Count; i++)
			{
				_free[i].SetActive(stayActive);
			}
		}
	}
}
