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
		Engine.RunSeconds(1);
		Assert.Equal("old news", PlayerPrefs.GetString("siteData"));
		Step("click:Play", "frames:1");
		Assert.Equal("levelselect_final", Application.loadedLevelName);
	}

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
		Engine.Reset();
		Start("startmenu", platform: RuntimePlatform.IPhonePlayer);
		Engine.RunSeconds(1);
		Assert.Null(GUI.Find("QuitButton"));
	}
}

public class LevelSelectTests : Play
{
	static List<string> Rows => GUI.Controls.Where(c => c.Style == "titlebig").Select(c => c.Text.Trim()).ToList();

	[Fact]
	public void OneOpenRowPerLevelUpToMaxLevelAndAClickOpensIt()
	{
		Start("levelselect_final", new Dictionary<string, string> { ["MaxLevel"] = "3" });
		Engine.RunSeconds(1);
		Assert.Equal(new[] { "1.", "2.", "3." }, Rows);
		Step("clickat:480,500", "frames:1");
		Assert.Equal(7, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("TutorialState"));
	}

	[Fact]
	public void OnAPhoneATapOpensTheRowAndRemembersIt()
	{
		Start("levelselect_final", new Dictionary<string, string> { ["MaxLevel"] = "6" }, RuntimePlatform.Android);
		Engine.RunSeconds(1);
		GUITouchScroll menu = GameObject.Find("Menu").GetComponent<GUITouchScroll>();
		menu.scrollPosition.y = 4 * menu.buttonv;
		Engine.RunSeconds(0.5f);
		Step("clickat:480,200", "frames:1");
		Assert.Equal(10, Application.loadedLevel);
		Assert.Equal(5, PlayerPrefs.GetInt("LastPlayed"));
		Assert.Equal("", PlayerPrefs.GetString("LoadedLevelName", "unset"));
	}

	[Fact]
	public void OnAPhoneALongFlickStopsAtTheLastRow()
	{
		Start("levelselect_final", new Dictionary<string, string> { ["MaxLevel"] = "12" }, RuntimePlatform.Android);
		Engine.RunSeconds(1);
		Step("drag:480,100:480,900", "seconds:3");
		Assert.Equal("12.", Rows.Last());
	}

	[Fact]
	public void APlayedRowShowsItsHiScoreAndBadgesForFewGluddles()
	{
		Start("levelselect_final", new Dictionary<string, string> { ["MaxLevel"] = "9", ["LastPlayed"] = "7", ["min7"] = "1", ["min6"] = "5", ["HighestScore7"] = "4321" });
		Engine.RunSeconds(1);
		Assert.Contains(GUI.Controls, c => c.Text == "4321");
		Assert.Equal(new[] { "BadgeTexture1", "BadgeTexture2", "BadgeTexture3" }, GUI.Controls.Where(c => c.Text.StartsWith("BadgeTexture") && c.Text != "BadgeTextureEmpty").Select(c => c.Text));
		Assert.Equal(3, GUI.Controls.Count(c => c.Text == "BadgeTextureEmpty"));
	}

	[Fact]
	public void BackGoesToTheStartMenu()
	{
		Start("levelselect_final");
		Engine.RunSeconds(1);
		Step("click:BackButton", "frames:1");
		Assert.Equal("startmenu", Application.loadedLevelName);
	}

	[Fact]
	public void WithGameCenterOnTheBoardsOpen()
	{
		Start("levelselect_final", platform: RuntimePlatform.IPhonePlayer);
		Engine.RunSeconds(1);
		Step("click:LeaderBoardButton", "click:AchievementsButton");
		Assert.Contains("[game center] leaderboard shown", Engine.Lines);
		Assert.Contains("[game center] achievements shown", Engine.Lines);
	}

	[Fact]
	public void TheOlderLevelSelectHasPagesLocksAndTheServersMessageWhileLoading()
	{
		Start("levelselect", new Dictionary<string, string> { ["MaxLevel"] = "9", ["siteData"] = "news" });
		Engine.RunSeconds(1);
		Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9" }, GUI.Controls.Where(c => int.TryParse(c.Text, out _)).Select(c => c.Text).Take(9));
		Assert.Equal(63 - 9, GUI.Controls.Count(c => c.Text == "LockTexture"));
		Step("click:Next", "seconds:1");
		Assert.True(GameObject.Find("Menu").GetComponent<levelselectscript>().scrollPosition.x >= Screen.width);
		Step("click:Prev", "seconds:1", "click:9");
		Assert.Equal("news", GUI.Controls.Single(c => c.Style == "internetmessagefont").Text);
		Engine.Frame();
		Assert.Equal(14, Application.loadedLevel);
	}

	[Fact]
	public void ThePageTwoScreenOpensLevelsAndGoesBack()
	{
		Start("levelselect2", new Dictionary<string, string> { ["MaxLevel"] = "23" });
		Engine.RunSeconds(1);
		Assert.Equal(42 - 23, GUI.Controls.Count(c => c.Text == "LockTexture"));
		Step("click:23", "frames:1");
		Assert.Equal(28, Application.loadedLevel);
		Engine.Reset();
		Start("levelselect2");
		Step("click:Prev.", "frames:1");
		Assert.Equal("levelselect", Application.loadedLevelName);
	}
}

public class MoreMenuTests : Play
{
	[Fact]
	public void SocialSharesShowsTheCachedMessagesAndGoesBack()
	{
		Start("moremenu_social", new Dictionary<string, string> { ["siteData1"] = "one ", ["siteData2"] = "two ", ["siteData3"] = "three " });
		Engine.RunSeconds(1);
		Assert.Contains(GUI.Controls, c => c.Text == "three one two ");
		Step("click:social_facebook", "click:social_twitter", "click:game-home.example");
		Assert.Equal(3, Engine.UrlsOpened.Count);
		Assert.StartsWith("http://www.facebook.com/share.php", Engine.UrlsOpened[0]);
		Step("click:BackButton", "frames:1");
		Assert.Equal("startmenu", Application.loadedLevelName);
	}

	[Fact]
	public void CreditsReportStoreTheMessagesRefreshAndLink()
	{
		using var server = Server("a|b|c|d|e|f");
		Start("moremenu_credits", new Dictionary<string, string> { ["numofgluddlestored"] = "4" });
		RunUntil(() => PlayerPrefs.GetString("siteData4") != "");
		Assert.Contains("4 gluddles", server.Log.Single());
		Assert.Equal(new[] { "a", "b", "c", "d", "e" }, Enumerable.Range(0, 5).Select(i => PlayerPrefs.GetString("siteData" + i)));
		var credits = GameObject.Find("Menu").GetComponent<MoreMenuScript_credits>();
		var texts = new HashSet<string> { credits.CreditText };
		for (int i = 0; i < 5; i++) Step("click:Refresh");
		texts.Add(credits.CreditText);
		Assert.True(texts.Count > 1);
		Step("click:If you like Gluddle, please rate it...", "click:Oi!");
		Assert.Equal(new[] { "http://itunes.apple.com/app/gluddle/idAPP_STORE_ID?mt=8", "http://oi.gluddle.example" }, Engine.UrlsOpened);
		Step("click:BackButton", "frames:1");
		Assert.Equal("startmenu", Application.loadedLevelName);
	}

	[Fact]
	public void TheMoreMenuOpensItsCreditsAndSocialWindows()
	{
		Start("moremenu", new Dictionary<string, string> { ["siteData3"] = "news" });
		Engine.RunSeconds(1);
		Step("click:Credits", "frames:1");
		Assert.Contains(GUI.Controls, c => c.Kind == "Window");
		Step("click:If you like Gluddle, please rate it...", "click:Back", "frames:1", "click:Social", "frames:1");
		Assert.Contains(GUI.Controls, c => c.Text == "news");
		Step("click:social_more", "click:Back", "frames:1", "click:Back", "frames:1");
		Assert.Equal(2, Engine.UrlsOpened.Count);
		Assert.Equal("startmenu", Application.loadedLevelName);
	}
}
