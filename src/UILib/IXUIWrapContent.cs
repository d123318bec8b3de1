// The UI library's recycled list: it holds a count of items and asks the handlers to fill them.
namespace UILib
{
	public interface IXUIWrapContent : IXUIObject
	{
		void SetContentCount(int count, bool resetPosition = false);

		void RefreshAllVisibleContents();

		void RegisterItemUpdateEventHandler(WrapItemUpdateEventHandler handler);

		void RegisterItemInitEventHandler(WrapItemInitEventHandler handler);
	}
}
