// Stand-in for the NGUI widget library: the tween group behind UILib.IXUIPlayTweenGroup.
// Nothing moves: it keeps whether it is playing.
using UILib;

public class XUIPlayTweenGroup : XUIObject, IXUIPlayTweenGroup
{
	public bool isPlaying { get; private set; }

	public bool forward { get; private set; } = true;

	public void PlayTween(bool forward)
	{
		this.forward = forward;
		this.isPlaying = true;
	}

	public void ResetTween(bool forward)
	{
		this.forward = forward;
		this.isPlaying = false;
	}
}
