using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>Each test starts the player afresh and drives the example's scenes as a player would.</summary>
public abstract class Play
{
	protected Play()
	{
		Engine.Reset();
		Scenes.Extras.Clear();
	}

	protected static void Start(string scene, Dictionary<string, string> prefs = null, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		Application.platform = platform;
		Host.Boot(prefs);
		Host.Start(scene);
		Engine.Run(2);
	}

	protected static void Step(params string[] steps)
	{
		foreach (var s in steps) Assert.True(Host.Step(s), $"no control for {s}");
	}

	protected static void NoErrors() => Assert.Empty(Engine.Errors);
}
