namespace XMainClient
{
	// The states an entity's state machine can be in.
	public enum XStateDefine
	{
		XState_Idle,
		XState_Move
	}
}
