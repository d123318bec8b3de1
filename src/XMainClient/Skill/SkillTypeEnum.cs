namespace TALNEVEX
{
	// The kinds of skill (the SkillList table's SkillType column).
	public enum SkillTypeEnum
	{
		Skill_Common = 0,
		Skill_Big = 1,
		Skill_Buff = 2,
		Skill_Help = 3,
		Skill_SceneBuff = 4,
		Skill_Awake = 5
	}
}
