namespace XMainClient
{
	// What a dragon soul operator request asks for; sent as TALNEVEX.DragonSoulOperation, same values.
	public enum DragonSoulReqEnum
	{
		Actived = 1,
		LevelUp = 2,
		LevelUpMany = 3,
		Used = 4
	}
}
