// The UI library's text widget.
namespace UILib
{
	public interface IXUILabel : IXUIObject
	{
		void SetText(string text);

		string GetText();

		void RegisterLabelClickEventHandler(LabelClickEventHandler handler);
	}
}
