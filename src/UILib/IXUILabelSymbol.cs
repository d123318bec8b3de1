// The UI library's text widget with inline icons.
namespace UILib
{
	public interface IXUILabelSymbol : IXUIObject
	{
		string InputText { get; set; }
	}
}
