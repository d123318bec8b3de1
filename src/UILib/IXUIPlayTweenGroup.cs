// The UI library's group of tweens played together.
namespace UILib
{
	public interface IXUIPlayTweenGroup : IXUIObject
	{
		void PlayTween(bool forward);

		void ResetTween(bool forward);
	}
}
