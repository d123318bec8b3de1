// The UI library's base widget: it sits on a GameObject, carries a caller's ID, shows or hides.
using UnityEngine;

namespace UILib
{
	public interface IXUIObject
	{
		GameObject gameObject { get; }

		Transform transform { get; }

		ulong ID { get; set; }

		void SetVisible(bool visible);

		bool IsVisible();
	}
}
