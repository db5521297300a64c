/*
 * A shortened bull range lets the bull charge and snapshot a launched gluddle, replacing it with a
 * new clone and parenting a freeze line whose colour changes. A direct hit makes the bull burn,
 * fall under gravity and vanish, which ends the level.
 */
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class BullTests : Play
{
	[Fact]
	public void ABullInRangeChargesAndSnapshotsTheGluddle()
	{
		// Adjust runs on the loaded scene, so the bull's range and flash are changed before the
		// launch.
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
