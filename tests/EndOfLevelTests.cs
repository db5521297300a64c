/*
 * Finishes levels and checks what follows: the records written to PlayerPrefs, the score counted
 * up on the end menu, a frozen gluddle dropped, Restart, and where Next Level... leads by level,
 * platform, LiteVersion and screen width.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class EndOfLevelTests : Play
{
	[Fact]
	public void TheLastBullGoneWritesTheRecordsShowsTheScoreAndGoesOn()
	{
		// With MaxLevel at 7, finishing level 7 raises it to 8; the min, minlast, mintime and
		// HighestScore keys end in the level number.
		var ml = Level(7, prefs: new Dictionary<string, string> { ["MaxLevel"] = "7" });
		Launch();
		RunUntil(() => GameObject.Find("GUITouchScroll(Clone)"));
		Assert.Equal(8, PlayerPrefs.GetInt("MaxLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("min7"));
		Assert.Equal(1, PlayerPrefs.GetInt("minlast7"));
		Assert.True(PlayerPrefs.GetInt("mintime7") > 0);
		Assert.Equal(PlayerPrefs.GetInt("mintime7"), PlayerPrefs.GetInt("mintimelast7"));
		var menu = GameObject.Find("GUITouchScroll(Clone)").GetComponent<GUITouchScroll>();
		// Six seconds lets DisplayScore count up to TotalPointsNow, the same value stored as
		// HighestScore7.
		Engine.RunSeconds(6);
		Assert.Equal(menu.TotalPointsNow, (int)menu.DisplayScore);
		Assert.Equal(menu.TotalPointsNow, PlayerPrefs.GetInt("HighestScore7"));
		Step("click:Next Level...", "seconds:1");
		Assert.Equal("level8", Application.loadedLevelName);
		Assert.Equal(5, PlayerPrefs.GetInt("TutorialState"));
	}

	[Fact]
	public void AGluddleFrozenInFlightDropsAtTheLevelEnd()
	{
		var ml = Level(7);
		Launch("400,330");
		Engine.RunSeconds(0.4f);
		var frozen = ml.gluddleClone;
		Step("down:400,330", "up:400,330");
		// Removing every bullseye ends the level while the frozen gluddle still hangs, and the
		// gluddle must then drop with an x speed under 10.
		foreach (var bull in GameObject.FindGameObjectsWithTag("bullseye")) Object.Destroy(bull);
		RunUntil(() => frozen.tag == "endgluddle");
		Assert.True(frozen.velocity.x < 10, $"{frozen.velocity}");
	}

	[Fact]
	public void RestartOnTheEndMenuReplaysTheLevel()
	{
		Level(7);
		FinishLevelAnd("Restart");
		Assert.Equal("level7", Application.loadedLevelName);
		Assert.False(Ml.Endlevel);
	}

	[Theory]
	[InlineData(40, RuntimePlatform.LinuxPlayer, 0, 960, "outro", null)]
	[InlineData(40, RuntimePlatform.LinuxPlayer, 0, 480, "transfer_olddevice", "outro_gen3")]
	[InlineData(80, RuntimePlatform.LinuxPlayer, 0, 960, "outro2", null)]
	[InlineData(117, RuntimePlatform.LinuxPlayer, 0, 960, "askformorelevels", null)]
	[InlineData(21, RuntimePlatform.Android, 1, 960, "askformorelevels2", null)]
	[InlineData(21, RuntimePlatform.LinuxPlayer, 1, 960, "level3_0011_simplestone", null)]
	[InlineData(20, RuntimePlatform.LinuxPlayer, 1, 960, "askformorelevels", null)]
	[InlineData(20, RuntimePlatform.LinuxPlayer, 0, 960, "level3_0022_getoverit", null)]
	public void NextLevelRoutesTheSpecialLevels(int level, RuntimePlatform platform, int lite, int width, string next, string gotoLevel)
	{
		// Only the width differs, so 480 against 960 is what sends level 40 through
		// transfer_olddevice with outro_gen3 saved in GotoLevel.
		Screen.width = width;
		Level(level, platform, new Dictionary<string, string> { ["LiteVersion"] = lite.ToString() });
		FinishLevelAnd("Next Level...");
		Assert.Equal(next, Application.loadedLevelName);
		if (gotoLevel != null) Assert.Equal(gotoLevel, PlayerPrefs.GetString("GotoLevel"));
	}
}
