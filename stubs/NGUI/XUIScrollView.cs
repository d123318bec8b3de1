// Stand-in for the NGUI widget library: the scroll view behind UILib.IXUIScrollView. Nothing
// scrolls.
using UILib;

public class XUIScrollView : XUIObject, IXUIScrollView
{
	public void ResetPosition()
	{
	}

	public void SetDragPositionX(float position)
	{
	}
}
