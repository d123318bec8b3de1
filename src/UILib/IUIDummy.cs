// The UI library's snapshot frame, where a 3D model is shown in the UI.
using UnityEngine;

namespace UILib
{
	public interface IUIDummy
	{
		Transform transform { get; }
	}
}
