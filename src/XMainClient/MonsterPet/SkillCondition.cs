namespace XMainClient
{
	// What readies the carried group's skill on the client (the kind column of
	// Table/FollowerCombo's condition): the player's lost health, in percent, or a combo of hits.
	public enum SkillCondition
	{
		HPPercent = 0,
		ComboAtk = 1
	}
}
