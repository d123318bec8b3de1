// Stand-in for the NGUI widget library: the button behind UILib.IXUIButton. It keeps its state;
// Click acts as the player (a disabled button, or one hidden in the hierarchy, takes no clicks).
using UILib;

public class XUIButton : XUIObject, IXUIButton
{
	private ButtonClickEventHandler m_clickHandler;

	public bool isEnabled { get; private set; } = true;

	public float alpha { get; private set; } = 1f;

	public void RegisterClickEventHandler(ButtonClickEventHandler handler)
	{
		this.m_clickHandler = handler;
	}

	public void SetEnable(bool enable, bool option = false)
	{
		this.isEnabled = enable;
	}

	public void SetGrey(bool grey)
	{
	}

	public void SetAlpha(float alpha)
	{
		this.alpha = alpha;
	}

	// Answers what the handler answered (false when nothing ran).
	public bool Click()
	{
		return this.isEnabled && this.gameObject.activeInHierarchy && this.m_clickHandler != null && this.m_clickHandler(this);
	}
}
