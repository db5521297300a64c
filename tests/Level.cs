using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class LaunchTests : Play
{
	[Fact]
	public void MouseAimsAndItsReleaseLaunchesTheGluddleFromThePad()
	{
		var ml = Level(7);
		var pad = GameObject.Find("Launchpad").transform.position;
		Assert.Equal(1, ml.state);
		Assert.Equal(pad, ml.gluddleClone.position);
		Assert.True(GameObject.Find("Arrow").renderer.enabled);
		Step("move:400,400", "frames:2");
		Assert.InRange(ml.shootangle.z, 36.5f, 37.2f);
		Step("down:400,480", "up:400,480", "frames:5");
		Assert.Equal(2, ml.state);
		Assert.False(ml.gluddleClone.isKinematic);
		Assert.True(ml.gluddleClone.velocity.x > 10 && ml.gluddleClone.velocity.y > 10);
		NoErrors();
	}

	[Fact]
	public void OnAPhoneADragTurnsTheArrowAndATapLaunches()
	{
		var ml = Level(7, RuntimePlatform.Android);
		float before = ml.shootangle.z;
		Step("drag:300,200:300,260", "frames:2");
		Assert.True(ml.shootangle.z > before + 5, $"{ml.shootangle.z} after {before}");
		Assert.Equal(1, ml.state);
		Step("tap:600,300", "frames:3");
		Assert.Equal(2, ml.state);
		Assert.True(ml.gluddleClone.velocity.magnitude > 10);
	}

	[Fact]
	public void APressInFlightFreezesTheGluddleAndANewOneSpawns()
	{
		var ml = Level(7);
		Launch("400,330");
		Engine.RunSeconds(0.4f);
		var flying = ml.gluddleClone;
		Step("down:400,330", "up:400,330");
		Engine.RunSeconds(1);
		Assert.True(flying.isKinematic);
		Assert.True(flying.GetComponent<GluddleScript>().Freeze);
		Assert.NotSame(flying, ml.gluddleClone);
		Assert.Equal(GameObject.Find("Launchpad").transform.position, ml.gluddleClone.position);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("gluddle").Length);
	}

	[Fact]
	public void APressNearThePadPutsTheGluddleBackAndItsRelaunchStartsFromRest()
	{
		var ml = Level(7);
		Launch("480,560");
		Step("down:480,560", "up:480,560");
		RunUntil(() => !ml.spawncatch);
		Launch("480,560");
		Engine.RunSeconds(0.5f);
		Assert.InRange(ml.gluddleClone.position.x, -1, 0);
	}

	[Fact]
	public void PauseMenuResumesRestartsAndGoesToTheMenu()
	{
		var ml = Level(7);
		Step("click:Pausebuttonlight", "frames:2");
		Assert.True(ml.PauseMenuOn);
		Assert.True(Time.timeScale < 1e-6);
		Step("click:Resume", "frames:2");
		Assert.False(ml.PauseMenuOn);
		Assert.Equal(1, Time.timeScale);
		Step("click:Pausebuttonlight", "frames:2", "click:Restart", "frames:2");
		Assert.Equal("level7", Application.loadedLevelName);
		Assert.NotSame(ml, Ml);
		Engine.RunSeconds(1);
		Step("click:Pausebuttonlight", "frames:2", "click:Menu", "frames:2");
		Assert.Equal("levelselect_final", Application.loadedLevelName);
		Assert.True(PlayerPrefs.All.ContainsKey("totalnumofgluddlestored"));
	}

	[Fact]
	public void GoingToTheBackgroundOpensThePauseMenu()
	{
		var ml = Level(7);
		Step("pause");
		Assert.True(ml.PauseMenuOn);
		Assert.NotNull(GUI.Find("Resume"));
	}
}

public class BullTests : Play
{
	[Fact]
	public void ABullInRangeChargesAndSnapshotsTheGluddle()
	{
		Scenes.Adjust = () => { Bull.rangeMod = 30; Bull.flashMod = -2; };
		var ml = Level(7);
		Launch("400,330");
		var caught = ml.gluddleClone;
		Engine.RunSeconds(1.5f);
		var script = caught.GetComponent<GluddleScript>();
		Assert.True(script.RedEye);
		Assert.NotSame(caught, ml.gluddleClone);
		Assert.Contains(Engine.Sounds, s => s.Contains("SnapshotSounds"));
		var line = GameObject.Find("FreezeLine(Clone)");
		Assert.Same(Bull.transform, line.transform.parent);
		Color before = line.renderer.material.color;
		Engine.RunSeconds(0.3f);
		Assert.NotEqual(before, line.renderer.material.color);
	}

	[Fact]
	public void AHitBullBurnsFallsAndItsLossEndsTheLevel()
	{
		var ml = Level(7);
		var bull = Bull;
		Launch();
		Engine.RunSeconds(1);
		Assert.True(bull.rigidbody.useGravity);
		Assert.True(bull.BurningBull_clone);
		Assert.Equal(2, bull.state);
		Engine.RunSeconds(2);
		Assert.False(bull);
		Assert.True(ml.Endlevel);
		// CheckEndLevel's music state: its state 3 can be overwritten by a spawn coroutine still running (the game's own race).
		Assert.Equal(9, Camera.main.GetComponent<MusicScript>().MusicState);
		NoErrors();
	}
}

public class EndOfLevelTests : Play
{
	[Fact]
	public void TheLastBullGoneWritesTheRecordsShowsTheScoreAndGoesOn()
	{
		var ml = Level(7, prefs: new Dictionary<string, string> { ["MaxLevel"] = "7" });
		Launch();
		RunUntil(() => GameObject.Find("GUITouchScroll(Clone)"));
		Assert.Equal(8, PlayerPrefs.GetInt("MaxLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("min7"));
		Assert.Equal(1, PlayerPrefs.GetInt("minlast7"));
		Assert.True(PlayerPrefs.GetInt("mintime7") > 0);
		Assert.Equal(PlayerPrefs.GetInt("mintime7"), PlayerPrefs.GetInt("mintimelast7"));
		var menu = GameObject.Find("GUITouchScroll(Clone)").GetComponent<GUITouchScroll>();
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
		Screen.width = width;
		Level(level, platform, new Dictionary<string, string> { ["LiteVersion"] = lite.ToString() });
		FinishLevelAnd("Next Level...");
		Assert.Equal(next, Application.loadedLevelName);
		if (gotoLevel != null) Assert.Equal(gotoLevel, PlayerPrefs.GetString("GotoLevel"));
	}
}
