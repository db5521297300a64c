/*
 * Aims and launches in level 7, where state 1 is a gluddle on the pad and state 2 is one in
 * flight. The mouse aims and a release launches, a phone drag turns the arrow and a tap launches,
 * a press in flight freezes the gluddle, and a press near the pad takes it back. The pause menu
 * resumes, restarts and leaves.
 */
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
		// A move alone sets the angle; nothing is launched until the press and release.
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
		// The frozen gluddle stays kinematic with Freeze set while a new clone waits on the pad,
		// so two gluddle-tagged objects exist.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("gluddle").Length);
	}

	[Fact]
	public void APressNearThePadPutsTheGluddleBackAndItsRelaunchStartsFromRest()
	{
		var ml = Level(7);
		Launch("480,560");
		Step("down:480,560", "up:480,560");
		// spawncatch clearing ends the put-back; only then comes the second launch, and half a
		// second later the gluddle must be between x -1 and 0.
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
		// Restart makes a new level script, so ml now holds the old one.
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
