namespace XMainClient
{
	// Where the client is: before any scene, in the hall (a town) or in a level.
	public enum EXStage
	{
		Null,
		Hall,
		World
	}

	public class XStage
	{
		public EXStage Stage { get; set; }
	}
}
