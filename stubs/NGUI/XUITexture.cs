// Stand-in for the NGUI widget library: the texture widget behind UILib.IXUITexture. It keeps
// the path or texture it is given; Click acts as the player.
using UILib;
using UnityEngine;

public class XUITexture : XUIObject, IXUITexture
{
	private TextureClickEventHandler m_clickHandler;

	public string texturePath { get; private set; }

	public Texture runtimeTexture { get; private set; }

	public void SetTexturePath(string path)
	{
		this.texturePath = path;
	}

	public void SetRuntimeTex(Texture texture, bool autoDestroy)
	{
		this.runtimeTexture = texture;
	}

	public void RegisterLabelClickEventHandler(TextureClickEventHandler handler)
	{
		this.m_clickHandler = handler;
	}

	public void Click()
	{
		if (this.m_clickHandler != null)
		{
			this.m_clickHandler(this);
		}
	}
}
