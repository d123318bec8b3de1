// The UI library's slider.
namespace UILib
{
	public interface IXUISlider : IXUIObject
	{
		float Value { get; set; }
	}
}
