// Stand-in for the NGUI widget library: the label with inline icons behind
// UILib.IXUILabelSymbol. It keeps its text, icon codes and all.
using UILib;

public class XUILabelSymbol : XUIObject, IXUILabelSymbol
{
	public string InputText { get; set; } = string.Empty;
}
