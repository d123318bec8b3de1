// Stand-in for the NGUI widget library: the sprite frame animation behind
// UILib.IXUISpriteAnimation. Nothing plays: it keeps its frame names and rate.
using UILib;

public class XUISpriteAnimation : XUIObject, IXUISpriteAnimation
{
	public string namePrefix { get; private set; }

	public int frameRate { get; private set; }

	public void SetNamePrefix(string prefix)
	{
		this.namePrefix = prefix;
	}

	public void SetFrameRate(int frameRate)
	{
		this.frameRate = frameRate;
	}

	public void StopAndReset()
	{
	}

	public void MakePixelPerfect()
	{
	}
}
