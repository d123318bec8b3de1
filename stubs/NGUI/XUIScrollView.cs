// Stand-in for the NGUI widget library: the scroll view behind UILib.IXUIScrollView. It keeps
// where it was dragged to; ResetPosition brings it back to the start.
using UILib;

public class XUIScrollView : XUIObject, IXUIScrollView
{
	public float dragPositionX { get; private set; }

	public void ResetPosition()
	{
		this.dragPositionX = 0f;
	}

	public void SetDragPositionX(float position)
	{
		this.dragPositionX = position;
	}
}
