// Stand-in for the NGUI widget library: the check box behind UILib.IXUICheckBox. Setting
// bChecked or ForceSetFlag tells the handler when the state changes, as NGUI does, except while a
// handler is already being told (NGUI's guard against one box's handler re-checking the others).
// ForceSetFlag is NGUI's forced set, past a toggle group's rule that one box stays checked; no
// group is modelled here, so it acts as bChecked.
// SetChecked acts as the player (a disabled box takes no taps).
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
			if (this.m_checked != value)
			{
				this.m_checked = value;
				this.Notify();
			}
		}
	}

	public void ForceSetFlag(bool check)
	{
		this.bChecked = check;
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
			this.m_checked = check;
			this.Notify();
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
