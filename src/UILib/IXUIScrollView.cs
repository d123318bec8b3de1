// The UI library's scroll view.
namespace UILib
{
	public interface IXUIScrollView : IXUIObject
	{
		void ResetPosition();

		void SetDragPositionX(float position);
	}
}
