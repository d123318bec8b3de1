// The UI library's frame animation of sprites.
namespace UILib
{
	public interface IXUISpriteAnimation : IXUIObject
	{
		void SetNamePrefix(string prefix);

		void SetFrameRate(int frameRate);

		void StopAndReset();

		void MakePixelPerfect();
	}
}
