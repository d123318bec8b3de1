using System.Collections.Generic;
using XMainClient.UI;
using XUtliPoolLib;

namespace XMainClient
{
	// Tells the player, a tip each, of the items that came into the bag. While blocked (a view that
	// shows the items itself, as fishing does) the tips wait, and come when it is unblocked.
	public class XCharacterItemDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XCharacterItemDocument");

		private bool _blocked;

		private readonly List<XItem> _pending = new List<XItem>();

		public override uint ID
		{
			get
			{
				return uuID;
			}
		}

		protected override void EventSubscribe()
		{
			base.EventSubscribe();
			RegisterEvent(XEventDefine.XEvent_AddItem, OnAddItem);
		}

		public void ToggleBlock(bool block)
		{
			_blocked = block;
			if (!_blocked)
			{
				ShowPending();
			}
		}

		private bool OnAddItem(XEventArgs args)
		{
			_pending.AddRange((args as XAddItemEventArgs).items);
			if (!_blocked)
			{
				ShowPending();
			}
			return true;
		}

		private void ShowPending()
		{
			for (int i = 0; i < _pending.Count; i++)
			{
				ItemList.RowData conf = XBagDocument.GetItemConf(_pending[i].itemID);
				string name = conf != null && conf.ItemName != null && conf.ItemName.Length > 0 ? conf.ItemName[0] : _pending[i].itemID.ToString();
				XSingleton<UiUtility>.singleton.ShowSystemTip(string.Format(XStringDefineProxy.GetString("ItemGet"), name, _pending[i].itemCount), "fece00");
			}
			_pending.Clear();
		}
	}
}
