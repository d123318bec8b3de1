// Stand-in for the Unity engine (UnityEngine): its player loop and its console. The host (the
// example, the tests) runs each frame: the clock moves on, then the behaviour gets its Update
// message. As Unity does, an exception out of an Update is logged (Debug.LogException) and the
// next frame runs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public static void RunFrame(float seconds, MonoBehaviour behaviour)
		{
			Time.Advance(seconds);
			MethodInfo update = behaviour.GetType().GetMethod("Update", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				update?.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}
	}

	// The console: what is logged goes to standard error and is kept for a caller to read.
	public static class Debug
	{
		public static readonly List<Exception> Exceptions = new List<Exception>();

		public static void LogException(Exception exception)
		{
			Exceptions.Add(exception);
			Console.Error.WriteLine("EXCEPTION: " + exception);
		}
	}
}
