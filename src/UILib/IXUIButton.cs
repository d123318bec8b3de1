// The UI library's button.
namespace UILib
{
	public interface IXUIButton : IXUIObject
	{
		void RegisterClickEventHandler(ButtonClickEventHandler handler);

		// The second flag is a drawing option of the engine's button.
		void SetEnable(bool enable, bool option = false);

		void SetGrey(bool grey);

		void SetAlpha(float alpha);
	}
}
