// Stand-in for the NGUI widget library: the sprite behind UILib.IXUISprite. It keeps what the
// code sets; Click, Press and Drag act as the player (a disabled sprite, or one hidden in the
// hierarchy, takes no clicks).
using UILib;
using UnityEngine;

public class XUISprite : XUIObject, IXUISprite
{
	private SpriteClickEventHandler m_clickHandler;

	private SpritePressEventHandler m_pressHandler;

	private SpriteDragEventHandler m_dragHandler;

	public string spriteName { get; set; }

	public int spriteWidth { get; set; }

	public int spriteHeight { get; set; }

	public bool isEnabled { get; private set; } = true;

	public Color color { get; private set; } = Color.white;

	public float fillAmount { get; private set; } = 1f;

	public bool SetSprite(string spriteName, string atlas = null, bool option1 = false, bool option2 = false)
	{
		this.spriteName = spriteName;
		return true;
	}

	public void SetGrey(bool grey)
	{
	}

	public void SetEnabled(bool enabled)
	{
		this.isEnabled = enabled;
	}

	public void SetColor(Color color)
	{
		this.color = color;
	}

	public void SetFillAmount(float amount)
	{
		this.fillAmount = amount;
	}

	public void MakePixelPerfect()
	{
	}

	public void RegisterSpriteClickEventHandler(SpriteClickEventHandler handler)
	{
		this.m_clickHandler = handler;
	}

	public void RegisterSpritePressEventHandler(SpritePressEventHandler handler)
	{
		this.m_pressHandler = handler;
	}

	public void RegisterSpriteDragEventHandler(SpriteDragEventHandler handler)
	{
		this.m_dragHandler = handler;
	}

	public void Click()
	{
		if (this.isEnabled && this.gameObject.activeInHierarchy && this.m_clickHandler != null)
		{
			this.m_clickHandler(this);
		}
	}

	public bool Press(bool isPressed)
	{
		return this.m_pressHandler != null && this.m_pressHandler(this, isPressed);
	}

	public bool Drag(Vector2 delta)
	{
		return this.m_dragHandler != null && this.m_dragHandler(delta);
	}
}
