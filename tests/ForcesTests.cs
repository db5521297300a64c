/*
 * Places each force object into level 7 through Scenes.Extras, launches the gluddle at it, and
 * steps the engine until the effect shows in positions, scale, velocity, score, sounds or log
 * lines. LaunchAndWaitForTheNext, Magnets and Flying hold setup that several tests share. Most
 * tests end with NoErrors, so a logged error fails them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>The force objects of the catalogue (example/Objects.Forces.cs), each met as a player meets it.</summary>
public class ForcesTests : Play
{
	[Fact]
	public void ABlackHolePullsInAndDestroysBodiesAndASwallowedGluddleRespawns()
	{
		// The magnet sits five units right of the black hole, so its loss shows that bodies other
		// than the gluddle are pulled in too.
		Scenes.Extras.Add(("BlackHole", new Vector3(0, -3, 10)));
		Scenes.Extras.Add(("MagnetRed", new Vector3(5, -3, 10)));
		var ml = Level(7);
		var magnet = GameObject.Find("MagnetRed");
		Launch("400,330");
		var swallowed = ml.gluddleClone;
		// A destroyed Unity object tests false, so !swallowed turns true once the black hole
		// removes the gluddle.
		RunUntil(() => !swallowed, 3);
		Assert.False(magnet);
		Assert.Contains("Blackhole destroyed THE gluddle, so spawn!", Engine.Lines);
		// A clone on the pad with state 1 is the respawned gluddle.
		RunUntil(() => ml.gluddleClone && ml.state == 1);
		Assert.Equal(GameObject.Find("Launchpad").transform.position, ml.gluddleClone.position);
		NoErrors();
	}

	[Fact]
	public void WhatLeavesTheBorderBoxIsDestroyedAndALostGluddleRespawns()
	{
		// Placed at (30,-20), the roller starts outside the border box and is destroyed without
		// being touched.
		Scenes.Extras.Add(("Roller", new Vector3(30, -20, 10)));
		var ml = Level(7);
		var roller = GameObject.Find("Roller");
		Launch("300,640");
		var lost = ml.gluddleClone;
		RunUntil(() => !lost, 3);
		Assert.False(roller);
		Assert.Contains(Engine.Sounds, s => s.StartsWith("Oi Falloff (Sound): FalloffSounds"));
		RunUntil(() => ml.gluddleClone && ml.state == 1);
		Assert.Equal(GameObject.Find("Launchpad").transform.position, ml.gluddleClone.position);
		NoErrors();
	}

	[Fact]
	public void ABreakableCracksTwiceThenShattersForScoreAndTheBreakingStatistic()
	{
		Scenes.Extras.Add(("Breakable", new Vector3(0, -3, 10)));
		var ml = Level(7);
		var breakable = GameObject.Find("Breakable").GetComponent<BreakableScript>();
		// Each of the first two launches cracks it once, so breakState follows the loop count and
		// the material becomes Breakskins[1] and then Breakskins[2]; after the second crack it is
		// a trigger.
		for (int crack = 1; crack <= 2; crack++)
		{
			LaunchAndWaitForTheNext(ml);
			Assert.Equal(crack, breakable.breakState);
			Assert.Equal($"Breakskins[{crack}]", breakable.renderer.sharedMaterial.name);
		}
		Assert.True(breakable.collider.isTrigger);
		Launch("400,330");
		// The third launch shatters it, adding to SceneryPoints and to the static
		// BreakingBackThislevel count.
		RunUntil(() => !breakable, 2);
		Assert.Equal(342, ml.SceneryPoints);
		Assert.Equal(1, MainLevelScript.BreakingBackThislevel);
		Assert.Contains(Engine.Sounds, s => s.EndsWith("BreakSounds[0]"));
		NoErrors();
	}

	/// <summary>
	/// Launches, then waits for a clone other than the launched one in state 1, plus half a second
	/// before the caller checks the result.
	/// </summary>
	static void LaunchAndWaitForTheNext(MainLevelScript ml)
	{
		var launched = ml.gluddleClone;
		Launch("400,330");
		RunUntil(() => ml.gluddleClone != launched && ml.state == 1);
		Engine.RunSeconds(0.5f);
	}

	[Fact]
	public void TheOrangePortalShrinksTheGluddleAndItRegrowsAtTheBluePortal()
	{
		Scenes.Extras.Add(("Portal_Orange", new Vector3(0, -3, 10)));
		Scenes.Extras.Add(("Portal_Blue", new Vector3(8, 8, 10)));
		var ml = Level(7);
		Launch("400,330");
		var gluddle = ml.gluddleClone;
		// The blue portal is at (8,8), and the gluddle arrives there shrunk below 0.1 and hidden.
		RunUntil(() => Mathf.Abs(gluddle.position.x - 8) < 0.1f, 2);
		Assert.Equal(8, gluddle.position.y, 1);
		Assert.True(gluddle.transform.localScale.x < 0.1f);
		Assert.False(GluddleScript.GluddleVisible);
		Assert.Equal(31, ml.SceneryPoints);
		Assert.Contains(Engine.Sounds, s => s.Contains("PortalSounds["));
		// Once visible again it is back at scale 2, and it is the same clone, not a spawned one.
		RunUntil(() => GluddleScript.GluddleVisible, 2);
		Assert.Equal(2, gluddle.transform.localScale.x);
		Assert.Same(gluddle, ml.gluddleClone);
		NoErrors();
	}

	[Fact]
	public void AStalkerSuckedInRegrowsAtTheBluePortal()
	{
		Scenes.Extras.Add(("Portal_Orange", new Vector3(0, 0, 10)));
		Scenes.Extras.Add(("Portal_Blue", new Vector3(8, 8, 10)));
		Scenes.Extras.Add(("Crawler", new Vector3(1.5f, 0, 10)));
		// Start loads level 7 without a launch; the crawler, 1.5 units from the orange portal, is
		// drawn in on its own.
		Start("level7");
		var stalker = GameObject.Find("Crawler").transform;
		RunUntil(() => stalker.localScale.x < 0.1f, 3);
		Assert.True((stalker.position - new Vector3(8, 8, 10)).magnitude < 0.1f);
		RunUntil(() => stalker.localScale.x >= 2, 3);
		NoErrors();
	}

	[Fact]
	public void TheBluePortalBlowsBodiesAway()
	{
		Scenes.Extras.Add(("Portal_Blue", new Vector3(0, 0, 10)));
		Scenes.Extras.Add(("MagnetRed", new Vector3(3, 0, 10)));
		Level(7);
		var body = GameObject.Find("MagnetRed").rigidbody;
		Engine.RunSeconds(0.2f);
		// Placed three units right of the portal, the magnet must be past x 4 and still moving
		// away after 0.2 seconds.
		Assert.True(body.position.x > 4 && body.velocity.x > 0, $"at {body.position} moving {body.velocity}");
		NoErrors();
	}

	[Fact]
	public void APuffballTouchedScoresPuffsWithItsSoundAndVanishes()
	{
		Scenes.Extras.Add(("Puffball", new Vector3(0, -3, 10)));
		var ml = Level(7);
		Launch("400,330");
		RunUntil(() => !GameObject.Find("Puffball"), 2);
		Assert.Equal(96, ml.SceneryPoints);
		Assert.Equal(new Vector3(0, -3, 10), GameObject.Find("Puff(Clone)").transform.position);
		Assert.Contains("Explosion Switchball: ThisSounds3[0]", Engine.Sounds);
		NoErrors();
	}

	[Fact]
	public void APulseBallGrowsAndShrinksBetweenItsSizesAndSoundsOnSeparation()
	{
		Scenes.Extras.Add(("PulseBall", new Vector3(0, -3, 10)));
		Level(7);
		var ball = GameObject.Find("PulseBall").transform;
		// Exact matches with 4 and then 2 are awaited, so the scale must land on each limit of its
		// swing.
		RunUntil(() => ball.localScale.x == 4, 2);
		RunUntil(() => ball.localScale.x == 2, 2);
		Launch("400,330");
		RunUntil(() => Engine.Sounds.Any(s => s.StartsWith("PulseBallSound: ThisSounds2[")), 2);
		Assert.Contains(Engine.Sounds, s => s.StartsWith("PulseBallSound: ThisSounds["));
		NoErrors();
	}

	[Fact]
	public void TheGluddleEnteringARelauncherMovesTheLaunchPadThere()
	{
		Scenes.Extras.Add(("Relauncher", new Vector3(0, -3, 10)));
		var ml = Level(7);
		var pad = GameObject.Find("Launchpad").transform;
		var relauncher = GameObject.Find("Relauncher").transform;
		Launch("400,330");
		RunUntil(() => pad.position == new Vector3(0, -3, 10), 2);
		// The relauncher is moved out to (-15,-6,10) as the pad takes its place, and the gluddle
		// waits there, kinematic, in state 1.
		Assert.Equal(new Vector3(-15, -6, 10), relauncher.position);
		Assert.Equal(pad.position, ml.gluddleClone.position);
		Assert.True(ml.gluddleClone.isKinematic);
		Assert.Equal(1, ml.state);
		NoErrors();
	}

	[Fact]
	public void ARollerHitRollsWithItsSoundScoresAndCountsAnAvalanche()
	{
		Scenes.Extras.Add(("Border", new Vector3(0, -6, 10)));
		Scenes.Extras.Add(("Roller", new Vector3(0, -3, 10)));
		var ml = Level(7);
		Launch("400,330");
		// The hit is counted in the static AvalancheThislevel; the roller sound is awaited
		// separately because it may come later.
		RunUntil(() => MainLevelScript.AvalancheThislevel == 1, 2);
		Assert.Equal(81, ml.SceneryPoints);
		RunUntil(() => Engine.Sounds.Contains("Roller: Roller sound"), 1);
		NoErrors();
	}

	[Fact]
	public void ABlueMagnetPullsBlueAndPushesRed()
	{
		var (blue, red) = Magnets("MagnetBlue", "MagnetRed");
		// The like magnet started at x 2.4 and must have moved left toward the origin magnet; the
		// unlike one started at y -2.4 and must have moved further down.
		Assert.True(blue.position.x < 2.4f, $"blue at {blue.position}");
		Assert.True(red.position.y < -2.4f, $"red at {red.position}");
	}

	[Fact]
	public void ARedMagnetPullsRedAndPushesBlue()
	{
		var (red, blue) = Magnets("MagnetRed", "MagnetBlue");
		Assert.True(red.position.x < 2.4f, $"red at {red.position}");
		Assert.True(blue.position.y < -2.4f, $"blue at {blue.position}");
	}

	/// <summary>A magnet at the origin with one of its colour on its right and one of the other below it: those two, after a moment.</summary>
	static (Rigidbody like, Rigidbody unlike) Magnets(string colour, string other)
	{
		Scenes.Extras.Add((colour, new Vector3(0, 0, 10)));
		Scenes.Extras.Add((colour, new Vector3(2.4f, 0, 10)));
		Scenes.Extras.Add((other, new Vector3(0, -2.4f, 10)));
		Level(7);
		Engine.RunSeconds(0.1f);
		NoErrors();
		var bodies = Object.FindObjectsOfType(typeof(Rigidbody)).Cast<Rigidbody>().ToList();
		// Both same-coloured magnets share a name, so Last picks one of them, while Single
		// requires exactly one body named after the other colour.
		return (bodies.Last(b => b.name == colour), bodies.Single(b => b.name == other));
	}

	[Fact]
	public void AGluddleHittingAMushroomBallTurnsOnTheRainbowParticles()
	{
		// The flag is static and is cleared first, so the wait below passes only if the mushroom
		// ball sets it in this test.
		MusicScript.WeWantParticles = false;
		Scenes.Extras.Add(("MushroomBall", new Vector3(0, -3, 10)));
		Level(7);
		Launch("400,330");
		RunUntil(() => MusicScript.WeWantParticles, 2);
		NoErrors();
	}

	[Fact]
	public void AVelocipoolBlowsTheGluddleAwayWithItsSound()
	{
		Scenes.Extras.Add(("Velocipool", new Vector3(0, -8, 10)));
		var gluddle = Flying();
		RunUntil(() => gluddle.position.x > 6, 2);
		// The velocipool lies five units below the path, and the gluddle must pass x 6 while still
		// above y -2.5.
		Assert.True(gluddle.position.y > -2.5f, $"at {gluddle.position}");
		Assert.Contains("Velocipool: Velocipool sound", Engine.Sounds);
		NoErrors();
	}

	[Fact]
	public void AVelocistropeSpeedsUpTheGluddleInsideIt()
	{
		Scenes.Extras.Add(("Velocistrope", new Vector3(0, -3, 10)));
		var gluddle = Flying();
		RunUntil(() => gluddle.position.x > -4, 2);
		// Speed is read past x -4, before the velocistrope at 0; past x 4 it must exceed 1.2 times
		// that, so 15 before needs more than 18 after.
		float before = gluddle.velocity.magnitude;
		RunUntil(() => gluddle.position.x > 4, 2);
		Assert.True(gluddle.velocity.magnitude > 1.2f * before, $"{gluddle.velocity.magnitude} after {before}");
		Assert.Contains("Velocistrope: Velocistrope sound", Engine.Sounds);
		NoErrors();
	}

	[Fact]
	public void AVelocitorBlowsTheGluddleItsWay()
	{
		Scenes.Extras.Add(("Velocitor", new Vector3(0, -3, 10)));
		var gluddle = Flying();
		// The particle force points straight up, and past the velocitor the gluddle must rise
		// faster than 20.
		Assert.Equal(new Vector3(0, 3.55f, 0), GameObject.Find("Velocitor").GetComponent<ParticleAnimator>().force);
		RunUntil(() => gluddle.position.x > 4, 2);
		Assert.True(gluddle.velocity.y > 20, $"moving {gluddle.velocity}");
		NoErrors();
	}

	[Theory]
	[InlineData("Velocipool")]
	[InlineData("Velocistrope")]
	[InlineData("Velocitor")]
	public void ABodyWhoseColliderIsOnAChildIsMovedToo(string kind)
	{
		Scenes.Extras.Add((kind, new Vector3(0, -3, 10)));
		Level(7);
		var body = new GameObject("Crate").AddComponent<Rigidbody>();
		body.useGravity = false;
		body.transform.position = new Vector3(1, -3, 10);
		body.velocity = Vector3.right;
		var part = new GameObject("CratePart");
		part.AddComponent<SphereCollider>();
		part.transform.position = body.transform.position;
		part.transform.parent = body.transform;
		// The crate moves right at speed 1 with gravity off, and its only collider is on a child;
		// a speed over 1.5 after half a second shows the force reached the body through that
		// child.
		Engine.RunSeconds(0.5f);
		Assert.True(body.velocity.magnitude > 1.5f, $"moving {body.velocity}");
		NoErrors();
	}

	/// <summary>The gluddle launched on its way through (0,-3).</summary>
	static Rigidbody Flying()
	{
		var ml = Level(7);
		Launch("400,330");
		return ml.gluddleClone;
	}
}
