// Stand-in for the NGUI widget library: the recycled list behind UILib.IXUIWrapContent.
// Nothing scrolls out of sight here: every item of the count is a child GameObject "Item<i>"
// (made on first need, when the init handler hears of it), and SetContentCount and
// RefreshAllVisibleContents call the update handler for each of them in order.
using UILib;
using UnityEngine;

public class XUIWrapContent : XUIObject, IXUIWrapContent
{
	private WrapItemUpdateEventHandler m_updateHandler;

	private WrapItemInitEventHandler m_initHandler;

	public int contentCount { get; private set; }

	public void SetContentCount(int count, bool resetPosition = false)
	{
		this.contentCount = count;
		for (int i = 0; i < this.transform.childCount; i++)
		{
			Transform child = this.transform.GetChild(i);
			int index;
			if (child.name.StartsWith("Item") && int.TryParse(child.name.Substring(4), out index) && index >= count)
			{
				child.gameObject.SetActive(false);
			}
		}
		this.RefreshAllVisibleContents();
	}

	public void RefreshAllVisibleContents()
	{
		for (int i = 0; i < this.contentCount; i++)
		{
			Transform item = this.GetItem(i);
			if (item == null)
			{
				item = this.transform.Find("Item" + i);
				if (this.m_initHandler != null)
				{
					this.m_initHandler(item, i);
				}
			}
			item.gameObject.SetActive(true);
			if (this.m_updateHandler != null)
			{
				this.m_updateHandler(item, i);
			}
		}
	}

	public void RegisterItemUpdateEventHandler(WrapItemUpdateEventHandler handler)
	{
		this.m_updateHandler = handler;
	}

	public void RegisterItemInitEventHandler(WrapItemInitEventHandler handler)
	{
		this.m_initHandler = handler;
	}

	// The item that shows the given index, or null before it was first shown.
	public Transform GetItem(int index)
	{
		string name = "Item" + index;
		for (int i = 0; i < this.transform.childCount; i++)
		{
			Transform child = this.transform.GetChild(i);
			if (child.name == name)
			{
				return child;
			}
		}
		return null;
	}
}
