// Stand-in for the NGUI widget library: the recycled list behind UILib.IXUIWrapContent.
// Nothing scrolls out of sight here: every item of the count is a child GameObject, first named
// "Item<i>" (made on first need, when the init handler hears of it; the code may rename it), and
// SetContentCount and RefreshAllVisibleContents call the update handler for each of them in order.
// A prefab's items beyond the count (its layout's) are hidden, as are those of a greater count before.
using System.Collections.Generic;
using UILib;
using UnityEngine;

public class XUIWrapContent : XUIObject, IXUIWrapContent
{
	private WrapItemUpdateEventHandler m_updateHandler;

	private WrapItemInitEventHandler m_initHandler;

	private readonly List<Transform> m_items = new List<Transform>();

	public int contentCount { get; private set; }

	public void SetContentCount(int count, bool resetPosition = false)
	{
		this.contentCount = count;
		for (int i = 0; i < this.transform.childCount; i++)
		{
			int index = this.m_items.IndexOf(this.transform.GetChild(i));
			if (index < 0 || index >= count)
			{
				this.transform.GetChild(i).gameObject.SetActive(false);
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
				this.m_items.Add(item);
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
		return index < this.m_items.Count ? this.m_items[index] : null;
	}
}
