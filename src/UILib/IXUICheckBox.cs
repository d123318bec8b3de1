// The UI library's check box (also the tabs).
using UnityEngine;

namespace UILib
{
	public interface IXUICheckBox : IXUIObject
	{
		// Setting it tells the check handler when the state changes.
		bool bChecked { get; set; }

		int spriteHeight { get; }

		// The parent of the box's GameObject.
		Transform parent { get; }

		// Sets the state without telling the handler.
		void ForceSetFlag(bool check);

		void SetEnable(bool enable);

		void RegisterOnCheckEventHandler(CheckBoxOnCheckEventHandler handler);
	}
}
