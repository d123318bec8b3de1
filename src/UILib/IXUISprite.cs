// The UI library's picture widget: a sprite from an atlas, clickable, pressable, draggable.
using UnityEngine;

namespace UILib
{
	public interface IXUISprite : IXUIObject
	{
		string spriteName { get; set; }

		int spriteWidth { get; set; }

		int spriteHeight { get; }

		// Answers whether the sprite was set. The two flags are the engine's drawing options.
		bool SetSprite(string spriteName, string atlas = null, bool option1 = false, bool option2 = false);

		void SetGrey(bool grey);

		// A disabled sprite takes no clicks.
		void SetEnabled(bool enabled);

		void SetColor(Color color);

		void SetFillAmount(float amount);

		void MakePixelPerfect();

		void RegisterSpriteClickEventHandler(SpriteClickEventHandler handler);

		void RegisterSpritePressEventHandler(SpritePressEventHandler handler);

		void RegisterSpriteDragEventHandler(SpriteDragEventHandler handler);
	}
}
