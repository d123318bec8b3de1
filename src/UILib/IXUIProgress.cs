// The UI library's progress bar.
namespace UILib
{
	public interface IXUIProgress : IXUIObject
	{
		float value { get; set; }
	}
}
