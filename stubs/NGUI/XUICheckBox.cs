// Stand-in for the NGUI widget library: the check box behind UILib.IXUICheckBox. Setting
// bChecked or ForceSetFlag tells the handler when the state changes, as NGUI does, except while a
// handler is already being told (NGUI's guard against one box's handler re-checking the others).
// The tabs of one list are a toggle group: boxes side by side, or at the same place in items side
// by side (a pool's copies); checking one unchecks the others, each handler told first. As in NGUI,
// a group keeps its checked box: bChecked = false on it changes nothing; ForceSetFlag, NGUI's
// forced set, unchecks it.
// SetChecked acts as the player (a disabled box takes no taps).
using System.Collections.Generic;
using UILib;
using UnityEngine;

public class XUICheckBox : XUIObject, IXUICheckBox
{
	private bool m_checked;

	private CheckBoxOnCheckEventHandler m_checkHandler;

	private static XUICheckBox current;

	public bool isEnabled { get; private set; } = true;

	public int spriteHeight { get; set; }

	public Transform parent
	{
		get
		{
			return this.transform.parent;
		}
	}

	public bool bChecked
	{
		get
		{
			return this.m_checked;
		}
		set
		{
			if (value || this.Group().Count == 0)
			{
				this.ForceSetFlag(value);
			}
		}
	}

	public void ForceSetFlag(bool check)
	{
		if (this.m_checked != check)
		{
			if (check)
			{
				this.UncheckGroup();
			}
			this.m_checked = check;
			this.Notify();
		}
	}

	public void SetEnable(bool enable)
	{
		this.isEnabled = enable;
	}

	public void RegisterOnCheckEventHandler(CheckBoxOnCheckEventHandler handler)
	{
		this.m_checkHandler = handler;
	}

	// The player taps the box into the given state; the handler hears of it.
	public void SetChecked(bool check)
	{
		if (this.isEnabled)
		{
			if (check)
			{
				this.UncheckGroup();
			}
			this.m_checked = check;
			this.Notify();
		}
	}

	// Unchecks the checked boxes of its group.
	private void UncheckGroup()
	{
		foreach (XUICheckBox box in this.Group())
		{
			if (box.m_checked)
			{
				box.ForceSetFlag(false);
			}
		}
	}

	// The other boxes of its group: those beside it, and those of its name in the items beside its own.
	private List<XUICheckBox> Group()
	{
		List<XUICheckBox> boxes = new List<XUICheckBox>();
		Transform parent = this.transform.parent;
		if (parent == null)
		{
			return boxes;
		}
		Transform list = parent.parent;
		for (int i = 0; i < parent.childCount; i++)
		{
			this.AddBoxes(parent.GetChild(i), boxes);
		}
		for (int i = 0; list != null && i < list.childCount; i++)
		{
			Transform item = list.GetChild(i);
			for (int j = 0; item != parent && j < item.childCount; j++)
			{
				if (item.GetChild(j).name == this.name)
				{
					this.AddBoxes(item.GetChild(j), boxes);
				}
			}
		}
		return boxes;
	}

	private void AddBoxes(Transform t, List<XUICheckBox> boxes)
	{
		foreach (Component c in t.gameObject.components)
		{
			XUICheckBox box = c as XUICheckBox;
			if (box != null && box != this)
			{
				boxes.Add(box);
			}
		}
	}

	private void Notify()
	{
		if (this.m_checkHandler != null && current == null)
		{
			current = this;
			try
			{
				this.m_checkHandler(this);
			}
			finally
			{
				current = null;
			}
		}
	}
}
