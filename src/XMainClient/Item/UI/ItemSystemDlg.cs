using System.Collections.Generic;
using UILib;
using UnityEngine;
using XUtliPoolLib;

namespace XMainClient.UI
{
	// The character's items: the equips worn on the left, and on the right the view (a pop view such
	// as reforge or stunt) that works on the equip picked there.
	public class ItemSystemDlg : TabDlgBase<ItemSystemDlg, TabDlgBehaviour>
	{
		public CharacterEquipHandler _equipHandler;

		// The right pop views. The build's core can't name their classes; each system sets its own.
		public XEquipReforgeHandler _equipReforgeHandler;

		public XEquipStuntHandler _equipStuneHandler;

		private DlgHandlerBase _popView;

		public override string fileName
		{
			get
			{
				return "ItemNew/ItemSystemDlg";
			}
		}

		public override bool pushstack
		{
			get
			{
				return true;
			}
		}

		protected override void Init()
		{
			DlgHandlerBase.EnsureCreate(ref _equipHandler, uiBehaviour.transform.Find("EquipFrame"), false, this);
			DlgHandlerBase.EnsureCreate(ref _equipStuneHandler, uiBehaviour.transform, false, this);
			DlgHandlerBase.EnsureCreate(ref _equipReforgeHandler, uiBehaviour.transform, false, this);
		}

		protected override void OnShow()
		{
			_equipHandler.SetVisible(true);
		}

		protected override void OnHide()
		{
			if (_popView != null)
			{
				_popView.SetVisible(false);
			}
			_equipHandler.SetVisible(false);
		}

		protected override void OnUnload()
		{
			DlgHandlerBase.EnsureUnload(ref _equipHandler);
			DlgHandlerBase.EnsureUnload(ref _equipStuneHandler);
			DlgHandlerBase.EnsureUnload(ref _equipReforgeHandler);
			_popView = null;
		}

		// Shows the handler as the right view, in place of the one shown.
		public void ShowRightPopView(DlgHandlerBase handler)
		{
			if (_popView != null && _popView != handler)
			{
				_popView.SetVisible(false);
			}
			OnPopHandlerSetVisible(handler != null, handler);
			if (handler != null)
			{
				handler.SetVisible(true);
			}
		}

		// A pop view tells the dialog that it shows, or that none does.
		public void OnPopHandlerSetVisible(bool visible, DlgHandlerBase handler)
		{
			_popView = visible ? handler : null;
		}

		public override void StackRefresh()
		{
			if (_equipHandler != null && _equipHandler.IsVisible())
			{
				_equipHandler.RefreshData();
			}
			if (_popView != null && _popView.IsVisible())
			{
				_popView.StackRefresh();
			}
		}
	}

	// A dialog with tabs: its close button hides it.
	public abstract class TabDlgBase<TDlgClass, TUIBehaviour> : DlgBase<TDlgClass, TUIBehaviour> where TDlgClass : new() where TUIBehaviour : TabDlgBehaviour
	{
		public override void RegisterEvent()
		{
			uiBehaviour.m_Close.RegisterClickEventHandler(OnCloseClicked);
		}

		private bool OnCloseClicked(IXUIButton btn)
		{
			SetVisible(false, true);
			return true;
		}
	}

	// The behaviour of a dialog with tabs: its close button.
	public class TabDlgBehaviour : DlgBehaviourBase
	{
		public IXUIButton m_Close;

		private void Awake()
		{
			m_Close = transform.Find("Bg/Close").GetComponent<IXUIButton>();
		}
	}

	// The equips the player wears, a slot each ("Equip0", ...): one can be marked as selected, and
	// a view that works on equips can take the clicks on them.
	public class CharacterEquipHandler : DlgHandlerBase
	{
		private readonly List<GameObject> _slots = new List<GameObject>();

		private SpriteClickEventHandler _itemClick;

		private ulong _selectedUID;

		protected override void Init()
		{
			XBodyBag bag = XBagDocument.BagDoc.EquipBag;
			for (int i = 0; i < bag.Length; i++)
			{
				GameObject slot = PanelObject.transform.Find("Equip" + i).gameObject;
				slot.transform.Find("Icon").GetComponent<IXUISprite>().RegisterSpriteClickEventHandler(OnItemClicked);
				_slots.Add(slot);
			}
		}

		protected override void OnShow()
		{
			RefreshData();
		}

		public override void RefreshData()
		{
			XBodyBag bag = XBagDocument.BagDoc.EquipBag;
			for (int i = 0; i < _slots.Count; i++)
			{
				XSingleton<XItemDrawerMgr>.singleton.DrawItem(_slots[i], bag[i]);
				_slots[i].transform.Find("Icon").GetComponent<IXUISprite>().ID = bag[i] != null ? bag[i].uid : 0UL;
			}
			RefreshSelection();
		}

		// Marks the equip of the uid as selected; 0 for none.
		public void SelectEquip(ulong uid)
		{
			_selectedUID = uid;
			if (IsVisible())
			{
				RefreshSelection();
			}
		}

		// Who takes the clicks on the equips; null for no one.
		public void RegisterItemClickEvents(SpriteClickEventHandler handler)
		{
			_itemClick = handler;
		}

		private void RefreshSelection()
		{
			XBodyBag bag = XBagDocument.BagDoc.EquipBag;
			for (int i = 0; i < _slots.Count; i++)
			{
				_slots[i].transform.Find("Select").gameObject.SetActive(_selectedUID != 0UL && bag[i] != null && bag[i].uid == _selectedUID);
			}
		}

		// A click on an equip goes to the view that takes them; with none, the equip's tooltip shows
		// with its buttons.
		private void OnItemClicked(IXUISprite sprite)
		{
			if (_itemClick != null && sprite.ID != 0UL)
			{
				_itemClick(sprite);
			}
			else if (sprite.ID != 0UL)
			{
				XSingleton<UiUtility>.singleton.ShowTooltipDialog(XBagDocument.BagDoc.GetItemByUID(sprite.ID), null, sprite, true);
			}
		}
	}
}
