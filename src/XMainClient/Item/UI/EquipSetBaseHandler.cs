using System.Collections.Generic;
using UILib;
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient.UI
{
	// A pop-up menu of pages (here professions) for a view of the smithy. It opens from a button
	// beside it ("Prof", whose label "V" shows the page chosen); its entries ("Grid/Tpl", each with
	// "Name" and the mark "Select") are the subclass's pages, at most m_maxNum of them; a click on an
	// entry (its ID the page's value) goes to the subclass.
	public abstract class EquipSetBaseHandler : DlgHandlerBase
	{
		// An entry of the menu: its mark when it is the one chosen, its page's value.
		protected class MenuItem
		{
			public GameObject select;

			public int num;
		}

		// The value of the page chosen.
		protected int m_curSelect;

		protected int m_maxNum;

		// The pages: value and name.
		protected List<XTuple<int, string>> m_dataList;

		protected List<MenuItem> mProfGoArr = new List<MenuItem>();

		private XUIPool m_itemPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

		private IXUILabel m_pageLab;

		// Fills m_curSelect, m_maxNum and m_dataList.
		protected abstract void SetData();

		// The page chosen is m_curSelect: what shows it learns of it.
		protected abstract void Refresh();

		// The name of the page chosen.
		protected abstract string PageName { get; }

		protected abstract void OnClickProfMenuItem(IXUISprite _cb);

		protected override void Init()
		{
			base.Init();
			m_pageLab = PanelObject.transform.parent.Find("Prof/V").GetComponent<IXUILabel>();
			Transform tpl = PanelObject.transform.Find("Grid/Tpl");
			m_itemPool.SetupPool(tpl.parent.gameObject, tpl.gameObject, 8u, false);

			SetData();
			mProfGoArr.Clear();
			int count = System.Math.Min(m_maxNum, m_dataList.Count);
			for (int i = 0; i < count; i++)
			{
				GameObject go = m_itemPool.FetchGameObject(false);
				go.name = m_dataList[i].Item1.ToString();
				go.transform.Find("Name").GetComponent<IXUILabel>().SetText(m_dataList[i].Item2);
				IXUISprite sprite = go.GetComponent<IXUISprite>();
				sprite.ID = (ulong)m_dataList[i].Item1;
				sprite.RegisterSpriteClickEventHandler(OnClickProfMenuItem);

				MenuItem item = new MenuItem();
				item.select = go.transform.Find("Select").gameObject;
				item.num = m_dataList[i].Item1;
				item.select.SetActive(item.num == m_curSelect);
				mProfGoArr.Add(item);
			}
			SetText(PageName);
			Refresh();
		}

		// Shows the page's name on the menu's button.
		protected void SetText(string text)
		{
			m_pageLab.SetText(text);
		}
	}
}
