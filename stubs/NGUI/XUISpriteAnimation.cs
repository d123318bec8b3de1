// Stand-in for the NGUI widget library: the sprite frame animation behind
// UILib.IXUISpriteAnimation. Nothing plays: it keeps its frame names.
using UILib;

public class XUISpriteAnimation : XUIObject, IXUISpriteAnimation
{
	public string namePrefix { get; private set; }

	public void SetNamePrefix(string prefix)
	{
		this.namePrefix = prefix;
	}

	public void SetFrameRate(int frameRate)
	{
	}

	public void StopAndReset()
	{
	}

	public void MakePixelPerfect()
	{
	}
}
