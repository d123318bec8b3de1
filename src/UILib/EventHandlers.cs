// The UI library's handler types: what a widget calls back when the player acts on it.
using UnityEngine;

namespace UILib
{
	public delegate void SpriteClickEventHandler(IXUISprite sprite);

	/// <summary>
	/// The press, drag, button and check-box handlers answer a bool, while the click handlers for
	/// sprites, labels and textures return nothing.
	/// </summary>
	public delegate bool SpritePressEventHandler(IXUISprite sprite, bool isPressed);

	public delegate bool SpriteDragEventHandler(Vector2 delta);

	public delegate bool ButtonClickEventHandler(IXUIButton button);

	public delegate bool CheckBoxOnCheckEventHandler(IXUICheckBox checkBox);

	public delegate void LabelClickEventHandler(IXUILabel label);

	public delegate void TextureClickEventHandler(IXUITexture texture);

	/// <summary>
	/// A recycled list passes the item's Transform together with that item's index.
	/// </summary>
	public delegate void WrapItemUpdateEventHandler(Transform item, int index);

	public delegate void WrapItemInitEventHandler(Transform item, int index);

	public delegate void OnTweenFinishEventHandler(IXUITweenTool tween);

	public delegate void ComboboxClickEventHandler(int value);
}
