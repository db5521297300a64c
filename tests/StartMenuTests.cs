/*
 * Covers the start menu: signing in, reporting stored counts to the message server and keeping its
 * reply in siteData. It also checks that the menu works with the server down, that its buttons
 * route by screen width and the OldDevice pref, and how quitting behaves.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class StartMenuTests : Play
{
	[Fact]
	public void StartMenuSignsInReportsTheCountsAndKeepsTheServersMessage()
	{
		using var server = Server("Hello|World");
		Start("startmenu", new Dictionary<string, string> { ["numofgluddlestored"] = "5", ["numofbullstored"] = "2", ["MaxLevel"] = "3" });
		// The report clears numofgluddlestored and numofbullstored once sent, and the reply is
		// kept whole in siteData.
		RunUntil(() => PlayerPrefs.GetString("siteData") != "");
		Assert.True(Social.localUser.authenticated);
		Assert.True(GameObject.Find("MenuMusic").audio.isPlaying);
		Assert.Equal("[message server] internetmessage.php: 5 gluddles, 2 bulls/ois played, max level 3", server.Log.Single());
		Assert.Equal("Hello|World", PlayerPrefs.GetString("siteData"));
		Assert.Equal(0, PlayerPrefs.GetInt("numofgluddlestored"));
		Assert.Equal(0, PlayerPrefs.GetInt("numofbullstored"));
		Engine.RunSeconds(1);
		Step("click:Play", "frames:1");
		Assert.Equal("levelselect_final", Application.loadedLevelName);
	}

	[Fact]
	public void WithTheServerDownTheMenuStillWorksAndKeepsTheOldMessage()
	{
		Start("startmenu", new Dictionary<string, string> { ["siteData"] = "old news" });
		// No server is started, so the request fails and the cached siteData stays as it was.
		Engine.RunSeconds(1);
		Assert.Equal("old news", PlayerPrefs.GetString("siteData"));
		Step("click:Play", "frames:1");
		Assert.Equal("levelselect_final", Application.loadedLevelName);
	}

	/// <summary>
	/// A 480-wide screen takes the gen3 route just as an old device does. Play goes through
	/// transfer_olddevice with GotoLevel set, while Credits goes straight to its gen3 scene.
	/// </summary>
	[Theory]
	[InlineData(960, 0, "Play", "levelselect_final", null)]
	[InlineData(960, 1, "Play", "transfer_olddevice", "levelselect_final_gen3")]
	[InlineData(480, 0, "Play", "transfer_olddevice", "levelselect_final_gen3")]
	[InlineData(960, 0, "Social", "moremenu_social", null)]
	[InlineData(960, 1, "Social", "moremenu_social_gen3", null)]
	[InlineData(480, 0, "Credits", "moremenu_credits_gen3", null)]
	public void MenuButtonsGoByScreenAndDevice(int width, int oldDevice, string button, string next, string gotoLevel)
	{
		Screen.width = width;
		Start("startmenu", new Dictionary<string, string> { ["OldDevice"] = oldDevice.ToString() });
		Engine.RunSeconds(1);
		Step("click:" + button, "frames:1");
		Assert.Equal(next, Application.loadedLevelName);
		if (gotoLevel != null) Assert.Equal(gotoLevel, PlayerPrefs.GetString("GotoLevel"));
	}

	[Fact]
	public void QuitEndsTheRunButNotOnIPhone()
	{
		Start("startmenu");
		Engine.RunSeconds(1);
		Step("click:QuitButton");
		Assert.True(Engine.QuitRequested);
		// The second run needs its own reset, since the shared constructor resets the engine only
		// once per test.
		Engine.Reset();
		Start("startmenu", platform: RuntimePlatform.IPhonePlayer);
		Engine.RunSeconds(1);
		Assert.Null(GUI.Find("QuitButton"));
	}
}
