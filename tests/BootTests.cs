/*
 * Drives the game's boot path scene by scene. Each test starts a scene through the shared Play
 * helpers, with optional preset prefs, screen width or platform. It then feeds taps, clicks or
 * elapsed time and checks the loaded scene, the prefs written and the GUI labels. Screen width
 * decides whether the device counts as old, and that choice decides which intro or menu comes
 * next.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class BootTests : Play
{
	[Fact]
	public void BootSetsFirstRunPrefsAndGoesThroughTheDisclaimerToTheIntro()
	{
		// A wide screen gives HiRes 1 and OldDevice 0. The 480-wide case below gives OldDevice 1.
		Screen.width = 1600;
		Start("preintro");
		Assert.Equal("disclaimer", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("HasPlayed2"));
		Assert.Equal(0, PlayerPrefs.GetInt("OldDevice"));
		Assert.Equal(1, PlayerPrefs.GetInt("HiRes"));
		Assert.Equal(0, PlayerPrefs.GetInt("LiteVersion"));
		var music = GameObject.Find("MenuMusic");
		Assert.True(music.audio.isPlaying);
		// The disclaimer is still showing after 2.5 s and has given way to the intro by 3.5 s.
		Engine.RunSeconds(2.5f);
		Assert.Equal("disclaimer", Application.loadedLevelName);
		Engine.RunSeconds(1);
		Assert.Equal("theintro", Application.loadedLevelName);
		NoErrors();
	}

	[Theory]
	[InlineData(RuntimePlatform.LinuxPlayer, 0, "theintro")]
	[InlineData(RuntimePlatform.LinuxPlayer, 1, "theintro_gen3")]
	[InlineData(RuntimePlatform.Android, 0, "androidsettings")]
	public void DisclaimerTapGoesOnByPlatformAndDevice(RuntimePlatform platform, int oldDevice, string next)
	{
		// Start's dictionary presets player prefs before the scene runs, so OldDevice here picks
		// the branch the disclaimer follows; the Android row ignores it and goes to the quality
		// screen.
		Start("disclaimer", new Dictionary<string, string> { ["OldDevice"] = oldDevice.ToString() }, platform);
		Step("tap:10,10", "frames:1");
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void NarrowScreenIsAnOldDevice()
	{
		Screen.width = 480;
		Start("preintro");
		Assert.Equal(1, PlayerPrefs.GetInt("OldDevice"));
	}

	[Theory]
	[InlineData("splash", null, "theintro")]
	[InlineData("splash", "tap:5,5", "theintro")]
	[InlineData("iphone3forward", null, "startmenu")]
	[InlineData("iphone3forward", "tap:5,5", "theintro")]
	[InlineData("theintro_android", null, "theintro")]
	public void SplashForwardersGoOn(string scene, string tap, string next)
	{
		Start(scene);
		// A tap skips a forwarder at once. iphone3forward goes to the intro when tapped, but to
		// the start menu once its second has passed.
		if (tap != null) Step(tap, "frames:1");
		else Engine.RunSeconds(1);
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void MenuMusicScriptKeepsItsObjectAcrossSceneLoads()
	{
		Start("splash");
		var music = GameObject.Find("MenuMusic");
		Application.LoadLevel("startmenu");
		Engine.Run(2);
		Assert.Equal("startmenu", Application.loadedLevelName);
		Assert.Same(music, GameObject.Find("MenuMusic"));
		// The reloaded scene must not add a second MenuMusic. Counting untagged objects named
		// MenuMusic finds any duplicate, and Single fails if there are two.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "MenuMusic");
		Application.LoadLevel("splash");
		Engine.Run(2);
		Assert.Same(music, GameObject.Find("MenuMusic"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name == "MenuMusic");
	}

	[Fact]
	public void TransferLoadsTheSceneNamedInGotoLevel()
	{
		// GotoLevel is the pref the transfer scene reads for its destination; the two waits below
		// show it holds for 1.5 s and has moved on by 2 s.
		Start("transfer_olddevice", new Dictionary<string, string> { ["GotoLevel"] = "startmenu_gen3" });
		Engine.RunSeconds(1.5f);
		Assert.Equal("transfer_olddevice", Application.loadedLevelName);
		Engine.RunSeconds(0.5f);
		Assert.Equal("startmenu_gen3", Application.loadedLevelName);
	}

	[Fact]
	public void QualityScreenChangesTheLevelAndContinuesToTheIntro()
	{
		// The quality screen starts at level 4. One Decrease gives 3, and the two Increases then
		// give 5, so each click moves one level and the label text changes with it.
		Start("androidsettings");
		Engine.RunSeconds(1);
		Assert.Contains(GUI.Controls, c => c.Text.EndsWith("4 Beautiful"));
		Step("click:Decrease", "frames:1");
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Assert.Contains(GUI.Controls, c => c.Text.EndsWith("3 Good"));
		Step("click:Increase", "click:Increase", "frames:1");
		Assert.Equal(5, QualitySettings.GetQualityLevel());
		Step("click:Continue", "frames:1");
		Assert.Equal("theintro", Application.loadedLevelName);
	}

	[Fact]
	public void QualityScreenOnANarrowScreenContinuesToTheOldDevicesIntro()
	{
		// At 640 wide the screen still counts as narrow, so Continue goes to the old devices'
		// intro and not to theintro as at the default width.
		Screen.width = 640;
		Start("androidsettings");
		Engine.RunSeconds(1);
		Step("click:Continue", "frames:1");
		Assert.Equal("theintro_gen3", Application.loadedLevelName);
	}
}
