/*
 * Shows a titled list of rewarded items: ShowByTitle copies the items, loads and shows the dialog,
 * then returns all pooled item widgets and draws one per item from the template. OK hides the
 * dialog before calling the caller's handler.
 */
using System.Collections.Generic;
using TALNEVEX;
using UILib;
using UnityEngine;
using XMainClient.UI.UICommon;
using XUtliPoolLib;

namespace XMainClient.UI
{
	// The rewards got: a title and the items, each drawn from its template; OK closes it and tells
	// the caller.
	public class RewdAnimDlg : DlgBase<RewdAnimDlg, RewdAnimBehaviour>
	{
		public readonly List<ItemBrief> Items = new List<ItemBrief>();

		private ButtonClickEventHandler _okHandler;

		public override string fileName
		{
			get
			{
				return "GameSystem/RewdAnimDlg";
			}
		}

		protected override void Init()
		{
			base.Init();
			// Init runs inside Load after the behaviour's Awake has found the template, so
			// uiBehaviour's fields are already set here.
			uiBehaviour.m_ItemPool.SetupPool(uiBehaviour.m_ItemTpl.parent.gameObject, uiBehaviour.m_ItemTpl.gameObject, 4u, false);
		}

		public override void RegisterEvent()
		{
			base.RegisterEvent();
			uiBehaviour.m_OK.RegisterClickEventHandler(OnOKClicked);
		}

		public void ShowByTitle(List<ItemBrief> items, string title, ButtonClickEventHandler okHandler)
		{
			Items.Clear();
			Items.AddRange(items);
			_okHandler = okHandler;
			// Shown before any widget is touched: SetVisible loads the view on first use, and
			// uiBehaviour is null until then.
			SetVisible(true, true);
			uiBehaviour.m_Title.SetText(title);
			// Widgets from an earlier showing go back to the pool first, so only this call's items
			// stay drawn.
			uiBehaviour.m_ItemPool.ReturnAll(false);
			for (int i = 0; i < Items.Count; i++)
			{
				GameObject go = uiBehaviour.m_ItemPool.FetchGameObject(false);
				XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(go, (int)Items[i].itemID, (int)Items[i].itemCount, true);
			}
		}

		private bool OnOKClicked(IXUIButton btn)
		{
			SetVisible(false, true);
			if (_okHandler != null)
			{
				_okHandler(btn);
			}
			return true;
		}
	}

	public class RewdAnimBehaviour : DlgBehaviourBase
	{
		public IXUILabel m_Title;

		public Transform m_ItemTpl;

		public XUIPool m_ItemPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

		public IXUIButton m_OK;

		private void Awake()
		{
			m_Title = transform.Find("Bg/Title").GetComponent<IXUILabel>();
			m_ItemTpl = transform.Find("Bg/Items/ItemTpl");
			m_OK = transform.Find("Bg/OK").GetComponent<IXUIButton>();
		}
	}
}
