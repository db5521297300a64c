/*
 * Drives the level select scenes. levelselect_final lists a titlebig row per level up to MaxLevel,
 * opens one by click or tap, stops a flick at the last row, shows hi scores and badges, and goes
 * back or to the game center boards. levelselect and levelselect2 page through numbered buttons
 * and locks. Rows reads the trimmed titlebig texts afresh on each call.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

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
		// The click loads a level by build index, here 7, and sets TutorialState to 2.
		Assert.Equal(7, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("TutorialState"));
	}

	[Fact]
	public void OnAPhoneATapOpensTheRowAndRemembersIt()
	{
		Start("levelselect_final", new Dictionary<string, string> { ["MaxLevel"] = "6" }, RuntimePlatform.Android);
		Engine.RunSeconds(1);
		GUITouchScroll menu = GameObject.Find("Menu").GetComponent<GUITouchScroll>();
		// Scrolling four button heights brings a later row under y 200, so the tap loads index 10
		// and saves 5 as LastPlayed, with LoadedLevelName emptied.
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
		// A drag from y 100 to 900 flicks the list, and three seconds later the last row shown is
		// still 12.
		Step("drag:480,100:480,900", "seconds:3");
		Assert.Equal("12.", Rows.Last());
	}

	[Fact]
	public void APlayedRowShowsItsHiScoreAndBadgesForFewGluddles()
	{
		Start("levelselect_final", new Dictionary<string, string> { ["MaxLevel"] = "9", ["LastPlayed"] = "7", ["min7"] = "1", ["min6"] = "5", ["HighestScore7"] = "4321" });
		Engine.RunSeconds(1);
		Assert.Contains(GUI.Controls, c => c.Text == "4321");
		// Only levels 6 and 7 have min counts, 5 and 1, and the badges shown are textures 1 to 3
		// beside three empty ones.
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
		// Nine open levels among 63 slots leave 54 locks.
		Assert.Equal(63 - 9, GUI.Controls.Count(c => c.Text == "LockTexture"));
		Step("click:Next", "seconds:1");
		Assert.True(GameObject.Find("Menu").GetComponent<levelselectscript>().scrollPosition.x >= Screen.width);
		Step("click:Prev", "seconds:1", "click:9");
		// The siteData message shows while level 9 is loading; the level, build index 14, arrives
		// one frame later.
		Assert.Equal("news", GUI.Controls.Single(c => c.Style == "internetmessagefont").Text);
		Engine.Frame();
		Assert.Equal(14, Application.loadedLevel);
	}

	[Fact]
	public void ThePageTwoScreenOpensLevelsAndGoesBack()
	{
		Start("levelselect2", new Dictionary<string, string> { ["MaxLevel"] = "23" });
		Engine.RunSeconds(1);
		// levelselect2 has 42 slots, so MaxLevel 23 leaves 19 locked.
		Assert.Equal(42 - 23, GUI.Controls.Count(c => c.Text == "LockTexture"));
		Step("click:23", "frames:1");
		Assert.Equal(28, Application.loadedLevel);
		Engine.Reset();
		// After Reset the scene is started again with no prefs given.
		Start("levelselect2");
		Step("click:Prev.", "frames:1");
		Assert.Equal("levelselect", Application.loadedLevelName);
	}
}
