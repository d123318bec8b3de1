// Does Unity's part and no more: creates the first scene's root object with its behaviour (whose
// Awake boots the game), then runs frames through the engine's player loop (which calls the
// behaviour's Update and logs an exception out of it), until standard input closes.
using System;
using System.Threading;
using UnityEngine;
using XMainClient;
using XUtliPoolLib;

public static class Program
{
	private const float FrameTime = 1f / 30f;

	public static int Main()
	{
		GameObject root = new GameObject("XGameRoot");
		XGameRoot game = root.AddComponent<XGameRoot>();
		Console.WriteLine("booted: " + XSingleton<XGame>.singleton.Booted + ", server " + game.ServerName);
		Console.WriteLine("protocols registered: " + XSingleton<XGame>.singleton.ProtocolCount);

		bool inputClosed = false;
		Thread reader = new Thread(() =>
		{
			while (Console.In.ReadLine() != null)
			{
			}
			inputClosed = true;
		});
		reader.IsBackground = true;
		reader.Start();

		int frames = 0;
		do
		{
			PlayerLoop.RunFrame(FrameTime, game);
			frames++;
			Thread.Sleep((int)(FrameTime * 1000));
		}
		while (!Volatile.Read(ref inputClosed));
		Console.WriteLine("frames run: " + frames + ", errors logged: " + XSingleton<XDebug>.singleton.Errors.Count + ", exceptions: " + Debug.Exceptions.Count);
		return 0;
	}
}
