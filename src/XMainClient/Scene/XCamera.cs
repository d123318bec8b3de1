using UnityEngine;
using XUtliPoolLib;

namespace XMainClient
{
	// The scene's camera: the engine's camera, and the camera motion it plays last
	// (XCameraMotionEventArgs fired at it). Nothing is rendered.
	public class XCamera : XObject
	{
		public Camera UnityCamera { get; private set; }

		public XCameraMotionData Motion { get; private set; }

		public XEntity MotionTarget { get; private set; }

		public override bool Initilize(int flag)
		{
			UnityCamera = new GameObject("Main Camera").AddComponent<Camera>();
			AttachComponent(new XCameraMotionComponent());
			return true;
		}

		private class XCameraMotionComponent : XComponent
		{
			public static readonly uint uuID = XSingleton<XCommon>.singleton.XHash("Camera_Motion");

			public override uint ID
			{
				get
				{
					return uuID;
				}
			}

			protected override void EventSubscribe()
			{
				RegisterEvent(XEventDefine.XEvent_CameraMotion, OnMotion);
			}

			private bool OnMotion(XEventArgs e)
			{
				XCameraMotionEventArgs args = e as XCameraMotionEventArgs;
				XCamera camera = (XCamera)Host;
				camera.Motion = args.Motion;
				camera.MotionTarget = args.Target;
				return true;
			}
		}
	}
}
