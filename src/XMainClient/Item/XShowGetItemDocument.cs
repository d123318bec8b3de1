using System.Collections.Generic;
using XUtliPoolLib;

namespace XMainClient
{
	// The items that came into the bag, queued to be shown one by one as got. A view that shows the
	// items it gave itself (the gacha's result frame) clears the queue.
	public class XShowGetItemDocument : XDocComponent
	{
		public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("XShowGetItemDocument");

		public readonly List<XItem> ItemQueue = new List<XItem>();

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

		public void ClearItemQueue()
		{
			ItemQueue.Clear();
		}

		private bool OnAddItem(XEventArgs args)
		{
			ItemQueue.AddRange((args as XAddItemEventArgs).items);
			return true;
		}
	}
}
