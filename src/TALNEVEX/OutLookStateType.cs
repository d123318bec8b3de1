/*
 * Outlook states as numbers: normal 0, fish 1, dragon soul skill 2.
 */
namespace TALNEVEX
{
	public enum OutLookStateType
	{
		OutLook_Normal = 0,
		OutLook_Fish = 1,
		OutLook_DragonSoulSkill = 2
	}
}
