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

		// Sets the state past a toggle group's rule that one box stays checked; the handler hears of a
		// change, as with bChecked (the dialogs show a tab's page that way).
		void ForceSetFlag(bool check);

		void SetEnable(bool enable);

		void RegisterOnCheckEventHandler(CheckBoxOnCheckEventHandler handler);
	}
}
