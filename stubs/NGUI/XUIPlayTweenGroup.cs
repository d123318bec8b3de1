// Stand-in for the NGUI widget library: the tween group behind UILib.IXUIPlayTweenGroup.
// Nothing moves.
using UILib;

public class XUIPlayTweenGroup : XUIObject, IXUIPlayTweenGroup
{
	public void PlayTween(bool forward)
	{
	}

	public void ResetTween(bool forward)
	{
	}
}
