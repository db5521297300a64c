/*
 * Checks the bull family in a running level: variants added as extras, the burning copy and
 * countdown after a hit, the badge for two bulls, the lingering destroy sound, and the charge that
 * pulls its particles in. Each test builds level 7, often launches the gluddle, and waits with
 * bounded RunUntil calls.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>The bull's copies and the effects around a bull.</summary>
public class BullKinTests : Play
{
	[Theory]
	[InlineData("SimpleBull")]
	[InlineData("EsBull")]
	public void TheBullsCopiesBurnFallAndCountDownWhenHit(string kind)
	{
		Scenes.Extras.Add((kind, new Vector3(4, 0, 10)));
		var ml = Level(7);
		var bull = GameObject.Find(kind);
		// The added bull raises the bull's-eye counter to 2 before anything is hit.
		Assert.Equal(2, ml.BullsEyeCounter);
		Launch();
		// Gravity turning on marks the hit bull as falling.
		RunUntil(() => bull.rigidbody.useGravity, 2);
		Assert.NotNull(GameObject.Find("BurningBull(Clone)"));
		RunUntil(() => !bull);
		Assert.True(ml.BullsEyeCounter < 2);
		NoErrors();
	}

	[Fact]
	public void ThePerformingBullSpins()
	{
		Scenes.Extras.Add(("EsBull", new Vector3(0, 5, 10)));
		Level(7);
		var turn = GameObject.Find("EsBull").transform.rotation;
		Engine.RunSeconds(0.2f);
		Assert.NotEqual(turn.eulerAngles, GameObject.Find("EsBull").transform.rotation.eulerAngles);
	}

	[Fact]
	public void TwoBullsInOneFlightRaiseABadgeThatFloatsUpAndFades()
	{
		Scenes.Extras.Add(("Bull", new Vector3(4, 0, 10)));
		Level(7);
		Launch();
		RunUntil(() => GameObject.Find("BullBadge(Clone)"), 2);
		var badge = GameObject.Find("BullBadge(Clone)");
		float y = badge.transform.position.y, alpha = badge.renderer.material.color.a;
		Engine.Frame();
		Assert.True(badge.transform.position.y > y && badge.renderer.material.color.a < alpha);
		RunUntil(() => !badge, 3);
	}

	[Fact]
	public void ABurningBullLeavesADestroySoundThatGoesAfterThreeSeconds()
	{
		Level(7);
		Launch();
		RunUntil(() => GameObject.Find("BullDestroy(Clone)"), 3);
		var sound = GameObject.Find("BullDestroy(Clone)");
		Assert.Equal("BullDestroy", sound.tag);
		// The destroy sound lives about three seconds: still present at 2.8 s, gone by 3.2 s.
		Engine.RunSeconds(2.8f);
		Assert.True(sound);
		Engine.RunSeconds(0.4f);
		Assert.False(sound);
	}

	[Fact]
	public void AChargingBullDrawsItsParticlesIn()
	{
		// Adjust runs after the scene is built, so the wider range lets the charge start in time.
		Scenes.Adjust = () => Bull.rangeMod = 30;
		Level(7);
		Launch("400,330");
		var emitter = Bull.Bullsuck_clone.particleEmitter;
		RunUntil(() => emitter.particles.Length > 5, 2);
		Engine.Frame();
		Vector3 bull = Bull.transform.position;
		// A positive dot product means each live particle's velocity points toward the bull.
		Assert.All(emitter.particles.Where(p => p.energy > 0), p => Assert.True(Vector3.Dot(p.velocity, bull - p.position) > 0));
	}
}
