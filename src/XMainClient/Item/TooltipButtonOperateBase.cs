namespace XMainClient
{
	// A button of an item's tooltip: its text, for which items it shows, its red point, its click.
	public abstract class TooltipButtonOperateBase
	{
		public abstract string GetButtonText();

		public abstract bool HasRedPoint(XItem item);

		/// <summary>
		/// The default click does nothing, so a subclass needs only these three members.
		/// </summary>
		public abstract bool IsButtonVisible(XItem item);

		// mainUID is the item of the tooltip, compareUID the one it is compared with (0 for none).
		public virtual void OnButtonClick(ulong mainUID, ulong compareUID)
		{
		}
	}
}
