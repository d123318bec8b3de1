using TALNEVEX;

namespace XMainClient
{
	// What a role's current look (a special state: fishing, a dragon soul skill, ...) allows.
	public static class XOutlookHelper
	{
		// A role plays a specified animation (fishing, ...) only when idle and in its normal look.
		public static bool CanPlaySpecifiedAnimation(XEntity entity)
		{
			if (entity == null || entity.Machine.Current != XStateDefine.XState_Idle)
			{
				return false;
			}
			XPlayerAttributes attributes = entity.Attributes as XPlayerAttributes;
			return attributes == null || attributes.Outlook == null || attributes.Outlook.state == null
				|| attributes.Outlook.state.type == OutLookStateType.OutLook_Normal;
		}
	}
}
