// Stand-in for the Unity engine (UnityEngine): the clock. It stands still until the host
// ends a frame with Time.Advance, so runs are deterministic.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }

		public static float deltaTime { get; private set; }

		public static float realtimeSinceStartup { get; private set; }

		// Ends a frame that lasted the given seconds: the clocks move on and each running
		// coroutine takes its next step.
		public static void Advance(float seconds)
		{
			deltaTime = seconds;
			time += seconds;
			realtimeSinceStartup += seconds;
			MonoBehaviour.StepCoroutines();
		}
	}
}
