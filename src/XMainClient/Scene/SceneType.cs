namespace TALNEVEX
{
	// The kinds of scene (the SceneList table's type column).
	public enum SceneType
	{
		SCENE_HALL = 1,
		SCENE_BATTLE = 2,
		SCENE_WORLDBOSS = 5,
		SCENE_GUILD_HALL = 6,
		SCENE_PK = 8
	}
}
