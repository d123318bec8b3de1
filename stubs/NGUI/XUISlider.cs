// Stand-in for the NGUI widget library: the slider behind UILib.IXUISlider.
using UILib;

public class XUISlider : XUIObject, IXUISlider
{
	public float Value { get; set; }
}
