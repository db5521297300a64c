/*
 * Runs the intro and outro scenes against the clock. The intro scrolls and loads the first lesson
 * after about 21 seconds, a tap on a later page skips it, and a 480 by 320 screen detours it
 * through the transfer scene. Each outro loads its next scene when its music ends.
 */
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class CutSceneTests : Play
{
	[Fact]
	public void IntroScrollsWithItsMusicAndGoesToTheFirstLessonWhenItEnds()
	{
		Start("theintro");
		Engine.RunSeconds(10);
		Assert.Equal("theintro", Application.loadedLevelName);
		Assert.True(GUI.Controls[0].Rect.x < -1000, "the pages scrolled");
		Engine.RunSeconds(11);
		Assert.Equal("level0_lesson1", Application.loadedLevelName);
	}

	[Fact]
	public void TapOnALaterIntroPageSkips()
	{
		Start("theintro");
		// The first tap comes at once and does not skip; the second, four seconds in, does.
		Step("clickat:480,300", "frames:1");
		Assert.Equal("theintro", Application.loadedLevelName);
		Engine.RunSeconds(4);
		Step("clickat:480,300", "frames:1");
		Assert.Equal("level0_lesson1", Application.loadedLevelName);
	}

	[Fact]
	public void IntroOnANarrowScreenGoesThroughTheTransfer()
	{
		Screen.width = 480; Screen.height = 320;
		Start("theintro");
		Engine.RunSeconds(21);
		Assert.Equal("transfer_olddevice", Application.loadedLevelName);
		Assert.Equal("level0_lesson1", PlayerPrefs.GetString("GotoLevel"));
	}

	[Theory]
	[InlineData("outro", "g2_0002_vingers")]
	[InlineData("outro2", "g3_doorhacker")]
	public void OutrosGoOnWhenTheirMusicEnds(string scene, string next)
	{
		Start(scene);
		Engine.RunSeconds(19);
		Assert.Equal(scene, Application.loadedLevelName);
		Engine.RunSeconds(2);
		Assert.Equal(next, Application.loadedLevelName);
	}
}
