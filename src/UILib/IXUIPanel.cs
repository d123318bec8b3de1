// The UI library's clipping panel.
using UnityEngine;

namespace UILib
{
	public interface IXUIPanel : IXUIObject
	{
		Vector2 offset { get; set; }
	}
}
