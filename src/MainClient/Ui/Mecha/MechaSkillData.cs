/*
 * Plain record of one skill's ID, level and status flags.
 */
namespace XMainClient
{
	public class MechaSkillData
	{
		public uint skillid;

		public uint skillLevel;

		public bool isLocked;

		public bool canLearn;

		public bool isNew;

		public bool change;
	}
}
