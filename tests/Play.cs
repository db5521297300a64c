using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the player afresh and drives the example's scenes as a player would.</summary>
public abstract class Play
{
	/// <summary>A port of this machine where nothing listens: the game's server is down unless a test starts one.</summary>
	static readonly int nowhere = FreePort();

	protected Play()
	{
		// Every test starts with the proxy on a port where nothing listens, so no request leaves
		// the machine unless Server is called.
		System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://127.0.0.1:" + nowhere);
		// The engine and the scene extras are static and shared between tests, which is why test
		// parallelization is disabled.
		Engine.Reset();
		Scenes.Extras.Clear();
		Scenes.Adjust = null;
	}

	protected static void Start(string scene, Dictionary<string, string> prefs = null, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		Application.platform = platform;
		Host.Boot(prefs);
		Host.Start(scene);
		Engine.Run(2);
	}

	/// <summary>Runs frames until done holds; frames spent waiting on a request to the message server are not counted, however slow the machine.</summary>
	protected static void RunUntil(System.Func<bool> done, float seconds = 10)
	{
		// Each second is 60 frames, so the default 10 s is 600. While a request waits on the host,
		// the frame is taken back, so a slow server does not use up the budget.
		for (int i = 0; i < seconds * 60 && !done(); i++) { Engine.Frame(); if (WWW.HostWaiting) i--; }
		// done is checked again, so running out of frames fails the test.
		Assert.True(done(), "waited in vain");
	}

	protected static void Step(params string[] steps)
	{
		// Host.Step gives false when no control matches the step.
		foreach (var s in steps) Assert.True(Host.Step(s), $"no control for {s}");
	}

	protected static int FreePort()
	{
		// Port 0 lets the system choose a free port. The listener stops at once, so nothing
		// listens there.
		var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		l.Start();
		int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	/// <summary>Starts the message-server stand-in on this machine and points the game's HTTP proxy at it.</summary>
	protected static MessageServer Server(string message)
	{
		// Port 0 asks for a free port; server.Port reports the one that was chosen.
		var server = new MessageServer(0, message);
		System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://127.0.0.1:" + server.Port);
		return server;
	}

	protected static void NoErrors() => Assert.Empty(Engine.Errors);

	/// <summary>Starts level N (build index 5+N) and lets its first gluddle spawn.</summary>
	protected static MainLevelScript Level(int n, RuntimePlatform platform = RuntimePlatform.LinuxPlayer, Dictionary<string, string> prefs = null)
	{
		Start(Scenes.List[Scenes.LevelOffset + n], prefs, platform);
		Engine.RunSeconds(1);
		return Ml;
	}
	/// <summary>
	/// Ml looks the script up each time, so after a reload it returns the new scene's script.
	/// </summary>
	protected static MainLevelScript Ml => GameObject.Find("Launchpad").GetComponent<MainLevelScript>();
	/// <summary>
	/// This is null when the level has no BullsEye.
	/// </summary>
	protected static BullsEyeScript Bull => GameObject.Find("BullsEye")?.GetComponent<BullsEyeScript>();

	/// <summary>Aims with the mouse at a screen point and releases it there, as a player on the desktop.</summary>
	protected static void Launch(string at = "400,480") => Step("move:" + at, "frames:2", "down:" + at, "up:" + at);

	/// <summary>The level's bulls are gone: the end menu comes up, and its button is clicked.</summary>
	protected static void FinishLevelAnd(string button)
	{
		// Removing every bull ends the level, which brings up the end menu.
		foreach (var bull in GameObject.FindGameObjectsWithTag("bullseye")) Object.Destroy(bull);
		RunUntil(() => GUI.Find(button) != null);
		Step("click:" + button, "seconds:1");
	}
}
