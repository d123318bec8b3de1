namespace XMainClient
{
	public enum CameraMotionSpace
	{
		World
	}

	// A camera motion: its animation, where it plays (Coordinate) and what it follows.
	public class XCameraMotionData
	{
		public string Motion;

		public bool AutoSync_At_Begin;

		public CameraMotionSpace Coordinate;

		public bool Follow_Position;

		public bool LookAt_Target;

		// When it starts, in seconds.
		public float At;
	}
}
