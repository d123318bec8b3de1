using UnityEngine;

namespace XMainClient
{
	// The scene's camera: the engine's camera. Nothing is rendered, and a camera motion fired at it
	// (XCameraMotionEventArgs) has nothing to move.
	public class XCamera : XObject
	{
		public Camera UnityCamera { get; private set; }

		public override bool Initilize(int flag)
		{
			UnityCamera = new GameObject("Main Camera").AddComponent<Camera>();
			return true;
		}
	}
}
