using System.Collections.Generic;
using UILib;
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient.UI
{
	// A small panel of item icons with their counts (a reward's contents), shown where it is put.
	public class ItemIconListDlg : DlgBase<ItemIconListDlg, ItemIconListBehaviour>
	{
		public override string fileName
		{
			get
			{
				return "Common/ItemIconListDlg";
			}
		}

		// With bShowItemTips, a click on an icon shows that item's tip.
		public void Show(List<uint> itemIDs, List<uint> itemCounts, bool bShowItemTips)
		{
			SetVisible(true, true);
			// Returns the previous Show's icons to the pool first, so a shorter list leaves no old
			// icons.
			uiBehaviour.m_ItemPool.ReturnAll(false);
			for (int i = 0; i < itemIDs.Count; i++)
			{
				GameObject go = uiBehaviour.m_ItemPool.FetchGameObject(false);
				// A missing count becomes 0, so itemCounts may be shorter than itemIDs.
				int count = i < itemCounts.Count ? (int)itemCounts[i] : 0;
				XSingleton<XItemDrawerMgr>.singleton.normalItemDrawer.DrawItem(go, (int)itemIDs[i], count, true);
				// Icons sit in one row from the template's position, one template width apart:
				// with i = 2 the icon is two widths to the right.
				go.transform.localPosition = uiBehaviour.m_ItemPool.TplPos + Vector3.right * (uiBehaviour.m_ItemPool.TplWidth * i);
				IXUISprite icon = go.transform.Find("Icon").GetComponent<IXUISprite>();
				icon.ID = itemIDs[i];
				icon.RegisterSpriteClickEventHandler(bShowItemTips ? new SpriteClickEventHandler(XSingleton<UiUtility>.singleton.OnItemClick) : null);
			}
		}

		// Puts the panel at the point of the screen (the point's world position).
		public void SetGlobalPosition(Vector3 position)
		{
			Transform bg = uiBehaviour.m_Bg;
			// Converts into the parent's local space; without a parent the position is used as
			// given.
			bg.localPosition = bg.parent != null ? bg.parent.InverseTransformPoint(position) : position;
		}

		protected override void Init()
		{
			uiBehaviour.m_Close.RegisterSpriteClickEventHandler(OnCloseClicked);
		}

		private void OnCloseClicked(IXUISprite sprite)
		{
			SetVisible(false, true);
		}
	}

	public class ItemIconListBehaviour : DlgBehaviourBase
	{
		public Transform m_Bg;

		public IXUISprite m_Close;

		public XUIPool m_ItemPool = new XUIPool(XSingleton<XGameUI>.singleton.m_uiTool);

		private void Awake()
		{
			m_Bg = transform.Find("Bg");
			m_Close = transform.Find("Close").GetComponent<IXUISprite>();
			Transform tpl = m_Bg.Find("Grid/ItemTpl");
			m_ItemPool.SetupPool(tpl.parent.gameObject, tpl.gameObject, 4u, false);
		}
	}
}
