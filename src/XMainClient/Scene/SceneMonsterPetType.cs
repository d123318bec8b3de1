namespace XMainClient
{
	// How monster pets run in a scene (the SceneList table's MonsterPetType column): not at all,
	// on the client with or without their skills, or on the server with their skills.
	public enum SceneMonsterPetType
	{
		None,
		ClientModeNoSkill,
		ClientModeWithSkill,
		SyncModeWithSkill
	}
}
