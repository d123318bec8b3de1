// Stand-in for the NGUI widget library: the table behind UILib.IXUITable. Nothing is laid out.
using UILib;

public class XUITable : XUIObject, IXUITable
{
	public void RePositionNow()
	{
	}
}
