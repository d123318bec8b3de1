// The UI library's texture widget.
using UnityEngine;

namespace UILib
{
	public interface IXUITexture : IXUIObject
	{
		void SetTexturePath(string path);

		void SetRuntimeTex(Texture texture, bool autoDestroy);

		/// <summary>
		/// Takes a TextureClickEventHandler, which is passed the texture widget.
		/// </summary>
		void RegisterLabelClickEventHandler(TextureClickEventHandler handler);
	}
}
