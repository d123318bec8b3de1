using UILib;
using UnityEngine;

namespace XMainClient.UI
{
	// Marks the widget whose tip shows: a frame laid over the widget selected (no prefab exists, so the
	// frame is a plain object made on the first select), hidden with the tip.
	public class XItemSelector
	{
		private GameObject m_Frame;

		public IXUIObject Selected { get; private set; }

		public void Select(IXUIObject target)
		{
			if (m_Frame == null)
			{
				m_Frame = new GameObject("ItemSelector");
			}
			m_Frame.transform.parent = target.transform;
			m_Frame.transform.localPosition = Vector3.zero;
			m_Frame.SetActive(true);
			Selected = target;
		}

		public void Hide()
		{
			if (m_Frame != null)
			{
				m_Frame.SetActive(false);
			}
			Selected = null;
		}
	}
}
