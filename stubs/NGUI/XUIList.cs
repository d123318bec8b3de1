// Stand-in for the NGUI widget library: the grid behind UILib.IXUIList. Nothing is laid out.
using UILib;

public class XUIList : XUIObject, IXUIList
{
	public void Refresh()
	{
	}
}
