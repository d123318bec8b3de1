// Stand-in for the NGUI widget library: the progress bar behind UILib.IXUIProgress.
using UILib;

public class XUIProgress : XUIObject, IXUIProgress
{
	public float value { get; set; }
}
