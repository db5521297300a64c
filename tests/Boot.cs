using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTests : Play
{
	[Fact]
	public void BootSetsFirstRunPrefsAndGoesThroughTheDisclaimerToTheIntro()
	{
		Start("preintro");
		Assert.Equal("disclaimer", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("HasPlayed2"));
		Assert.Equal(0, PlayerPrefs.GetInt("OldDevice"));
		Assert.NotNull(GameObject.Find("MenuMusic"));
		Engine.RunSeconds(3.1f);
		Assert.Equal("theintro", Application.loadedLevelName);
	}
}
