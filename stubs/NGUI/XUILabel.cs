// Stand-in for the NGUI widget library: the label behind UILib.IXUILabel. It keeps its text;
// Click acts as the player.
using UILib;

public class XUILabel : XUIObject, IXUILabel
{
	private string m_text = string.Empty;

	private LabelClickEventHandler m_clickHandler;

	public void SetText(string text)
	{
		this.m_text = text;
	}

	public string GetText()
	{
		return this.m_text;
	}

	public void RegisterLabelClickEventHandler(LabelClickEventHandler handler)
	{
		this.m_clickHandler = handler;
	}

	public void Click()
	{
		if (this.m_clickHandler != null)
		{
			this.m_clickHandler(this);
		}
	}
}
