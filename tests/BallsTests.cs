using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>The balls of a level, each met by the gluddle as a player sends it (see example/Objects.Balls.cs).</summary>
public class BallsTests : Play
{
	static GameObject Find(string name) => GameObject.Find(name);
	static string Skin(GameObject go) => go.renderer.sharedMaterial.name;
	/// <summary>
	/// Returns every live component of type T in the engine's own order, so tests that need one
	/// particular ball sort the result by position.
	/// </summary>
	static T[] All<T>() where T : Component => Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
	/// <summary>Lets the physics take its next fixed step.</summary>
	static void NextStep() { float t = Time.fixedTime; RunUntil(() => Time.fixedTime > t); }

	[Fact]
	public void TheGluddleSquashesOnABounceAndItsOiFollowsItsSoundLevel()
	{
		MainLevelScript.GluddleExcited = false; // a static an earlier level may have left on: it mutes the bounces
		Scenes.Extras.Add(("Bumper", new Vector3(0, -3, 10)));
		var ml = Level(7);
		Launch("400,330");
		var gluddle = ml.gluddleClone.transform;
		Engine.Sounds.Clear();
		// The gluddle rests at scale 2 (as asserted below), so any x under 2 means the squash has
		// begun.
		RunUntil(() => gluddle.localScale.x < 2);
		// The squash narrows x to 0.6 of the resting 2 and stretches y and z to 1.2 of it.
		Assert.Equal(new Vector3(1.2f, 2.4f, 2.4f), gluddle.localScale);
		// By the time the oi is counted, the squash is over and the scale is back to the resting
		// 2.
		RunUntil(() => MainLevelScript.NumOfOis == 1);
		Assert.Equal(new Vector3(2, 2, 2), gluddle.localScale);
		Assert.Equal(-9, GluddleScript.GluddleSoundlevel);
		// Either one of the four bounce sounds or any of the random sounds counts as the oi.
		Assert.Contains(Engine.Sounds, s => Regex.IsMatch(s, @"^Oi! \(Sound\): (BounceSounds\[[0-3]\]|RandomSounds\[\d+\])$"));
		NoErrors();
	}

	[Fact]
	public void AFastGlancingBounceSpinsTheGluddleAndPlaysItsRotateSound()
	{
		MainLevelScript.GluddleExcited = false; // as above: it mutes the rotate sound too
		Scenes.Extras.Add(("Bumper", new Vector3(-5, -1, 10)));
		Level(7);
		Launch("480,560");
		RunUntil(() => Engine.Sounds.Any(s => s.StartsWith("Oi! (Sound): RotateSounds[")), 2);
	}

	[Fact]
	public void AFastHitOfTheGigaGluddleTurnsTheMusicToState7()
	{
		Scenes.Extras.Add(("GigaGluddle", new Vector3(0, -3, 10)));
		Level(7);
		var music = Camera.main.GetComponent<MusicScript>();
		Launch("400,330");
		// The music is in state 2 straight after the launch, before the giga gluddle is reached.
		Assert.Equal(2, music.MusicState);
		RunUntil(() => Engine.Sounds.Any(s => s.StartsWith("GigaGluddle (Sound): BounceSounds[")));
		// The bounce sound marks the hit, and by then the music has switched to state 7.
		Assert.Equal(7, music.MusicState);
	}

	[Fact]
	public void AFrozenGluddleHangsInTheAirShowsItsHitFaceAndFloatsInZeroGravity()
	{
		Scenes.Extras.Add(("FrozenGluddle", new Vector3(0, -3, 10)));
		var ml = Level(7);
		var frozen = Find("FrozenGluddle");
		var script = frozen.GetComponent<FrozenGluddleScript>();
		// It hangs where it was placed: no gravity pulls it before the hit.
		Assert.Equal(new Vector3(0, -3, 10), frozen.transform.position);
		Assert.Equal("gluddleSkins[0]", Skin(frozen));
		Launch("400,330");
		// Skin 7 is the hit face; it must then go back to skin 0.
		RunUntil(() => Skin(frozen) == "gluddleSkins[7]");
		RunUntil(() => Skin(frozen) == "gluddleSkins[0]", 0.5f);
		// The hit does not move it.
		Assert.Equal(new Vector3(0, -3, 10), frozen.transform.position);

		// A zero-gravity zone around it: when the level ends its gluddles come loose, and this one floats.
		Objects.Add("AntiGravity", frozen.transform.position);
		// Losing the bull ends the level, which lets the gluddles come loose.
		Object.Destroy(Bull.gameObject);
		RunUntil(() => script.Float);
		Assert.False(frozen.rigidbody.useGravity);
		NoErrors();
	}

	[Fact]
	public void AFrozenGluddletronHopsOnTheBeat()
	{
		Scenes.Extras.Add(("FrozenGluddletron", new Vector3(0, 5, 10)));
		Level(7);
		var tron = Find("FrozenGluddletron").transform;
		float jump = tron.GetComponent<FrozenGluddletronScript>().randomjump;
		// Waits until the tron has risen above its start of 5, with a margin against rounding.
		RunUntil(() => tron.position.y > 5.01f);
		// The hop starts on the beat, or no more than 0.05 s before it.
		Assert.True(MusicScript.Timetime > MusicScript.BeatTime - 0.05f);
		// Height risen in units of one jump; for example, with randomjump 0.5 and y 6.0 this gives
		// 2 hops.
		float hops = (tron.position.y - 5) / jump;
		// The height must be a whole number of jumps, to 2 decimals.
		Assert.Equal(Mathf.Round(hops), hops, 2);
		Engine.RunSeconds(0.3f);
		// Within 0.3 s it has landed back at its start height.
		Assert.Equal(5, tron.position.y, 3);
	}

	[Fact]
	public void ABumperPushesTheLeavingGluddleAwayScoresAndShakesTheCamera()
	{
		Scenes.Extras.Add(("Bumper", new Vector3(0, -3, 10)));
		var ml = Level(7);
		Launch("400,330");
		var gluddle = ml.gluddleClone;
		RunUntil(() => ml.SceneryPoints > 0);
		Assert.Equal(17, ml.SceneryPoints);
		// The hit shakes the camera by an amount between 0.04 and 0.05.
		Assert.InRange(MainLevelScript.shakeInt, 0.04f, 0.05f);
		Assert.Contains(Engine.Sounds, s => s.StartsWith("RollSound: ThisSounds["));
		// The push: 4 × 40 times the way from the bumper, as a force over the next step.
		Vector3 away = gluddle.position - Find("Bumper").transform.position, before = gluddle.velocity;
		NextStep();
		// Gravity's share of the velocity change over the step is taken off, leaving only the
		// bumper's push.
		Vector3 push = gluddle.velocity - before - Physics.gravity * Time.fixedDeltaTime;
		// The push is compared with force times step; for example, at a fixedDeltaTime of 0.02 and
		// away = (1,0,0), the expected push is (3.2,0,0).
		Assert.Equal(0, (push - away * 160 * Time.fixedDeltaTime).magnitude, 2);
	}

	[Fact]
	public void CoinBallsGiveCoinsByImpactSpeedThenGreyOrVanish()
	{
		// The gluddle's arc tops out slowly under the first ball, then falls fast onto the second.
		Scenes.Extras.Add(("CoinBall", new Vector3(-6.5f, 12.1f, 10)));
		Scenes.Extras.Add(("CoinBall", new Vector3(0.5f, -6, 10)));
		// Every coin ball holds one coin, and only the lower ball (y -6) is set to vanish; the
		// upper one is left to grey.
		Scenes.Adjust = () =>
		{
			foreach (var c in All<CoinBallScript>()) c.coinCount = 1;
			All<CoinBallScript>().First(c => c.transform.position.y < 0).vanish = true;
		};
		Level(7);
		// Sorted by height, so balls[0] is the upper, slow ball and balls[1] the lower, fast one.
		var balls = All<CoinBallScript>().OrderByDescending(c => c.transform.position.y).ToArray();
		GameObject slow = balls[0].gameObject, fast = balls[1].gameObject;
		Launch("200,620");
		RunUntil(() => MainLevelScript.NumOfCoins > 0);
		// The slow hit gives 1 coin and the lowest roll sound.
		Assert.Equal(1, MainLevelScript.NumOfCoins);
		Assert.Contains("RollSound: ThisSounds[0]", Engine.Sounds);
		// Skin 2 is the spent, grey look of the slow ball.
		RunUntil(() => Skin(slow) == "coinballskins[2]");
		RunUntil(() => MainLevelScript.NumOfCoins > 1);
		// The fast hit adds 3 coins, taking the total from 1 to 4, although each ball held
		// coinCount 1: the number given follows the impact speed.
		Assert.Equal(4, MainLevelScript.NumOfCoins);
		Assert.Contains("RollSound: ThisSounds[2]", Engine.Sounds);
		Assert.True(fast.particleSystem.isPlaying);
		// The spent fast ball vanishes; the slow one stays, with no coins left.
		RunUntil(() => !fast);
		Assert.True(slow);
		Assert.Equal(0, balls[0].coinCount);
	}

	[Theory]
	[InlineData("Duplicator", "DuplicatorBall(Clone)", @"^duplicatorsound: ThisSounds2\[\d+\]$")]
	[InlineData("DuplicatorOi", "DuplicatorBallOi(Clone)", @"^DuplicatorBallOi\(Clone\): ThisSounds2\[\d+\] \(one shot\)$")]
	public void ADuplicatorBurstsIntoItsBallWhichTumblesAndSounds(string kind, string ball, string sound)
	{
		Scenes.Extras.Add((kind, new Vector3(0, -3, 10)));
		var ml = Level(7);
		var duplicator = Find("Duplicator");
		Launch("400,330");
		RunUntil(() => Find(ball));
		Assert.Equal(69, ml.SceneryPoints);
		// On bursting, the duplicator shrinks to zero scale.
		Assert.Equal(new Vector3(0, 0, 0), duplicator.transform.localScale);
		Assert.True(Find("DuplicatorBurst(Clone)"));
		// Its ball appears where the duplicator stood.
		Assert.Equal(new Vector3(0, -3, 10), Find(ball).transform.position);
		RunUntil(() => Engine.Sounds.Any(s => Regex.IsMatch(s, sound)));
		var tumbling = Find(ball).transform;
		var spin = tumbling.GetComponent<MonoBehaviour>();
		// The fields are read by reflection as int, so a spin component without public int fields
		// named rx, ry and rz would make this throw.
		bool still = new[] { "rx", "ry", "rz" }.All(f => (int)spin.GetType().GetField(f).GetValue(spin) == 0); // its random spin may be none
		Vector3 turned = tumbling.eulerAngles;
		Engine.Frame();
		// Unless the random spin came out as zero, one frame must change the ball's angles.
		Assert.True(still || turned != tumbling.eulerAngles);
		Engine.RunSeconds(1);
		// Within a second the shrunken duplicator is gone.
		Assert.False(duplicator);
		NoErrors();
	}

	[Fact]
	public void AnEggSoundsLowerTheBiggerItIsAndRegrowsAfterAPortal()
	{
		Scenes.Extras.Add(("Egg", new Vector3(0, -3, 10)));
		// Scale 8 is set on the loaded scene, before the level reads it.
		Scenes.Adjust = () => Find("Egg").transform.localScale = new Vector3(8, 8, 8);
		Level(7);
		var egg = Find("Egg");
		Launch("400,330");
		RunUntil(() => Find("EggSound"));
		// A big egg sounds low: the pitch must lie between 0.5 and 0.7.
		Assert.InRange(Find("EggSound").audio.pitch, 0.5f, 0.7f);
		Assert.Matches(@"^EggSound: ThisSounds\[\d+\]$", Engine.Sounds.Last(s => s.StartsWith("EggSound")));
		// The portals shrink it to nothing, send it to the blue one and let it grow back there
		// (held still, so that the blue portal's blow cannot send it back into the orange one).
		egg.rigidbody.isKinematic = true;
		Objects.Add("Portal_Blue", new Vector3(8, 8, 10));
		Objects.Add("Portal_Orange", egg.transform.position);
		RunUntil(() => egg.transform.localScale.x < 0.1f, 3);
		Assert.True((egg.transform.position - new Vector3(8, 8, 10)).magnitude < 0.1f);
		// It regrows to its own scale of 8, not to the gluddle's 2.
		RunUntil(() => egg.transform.localScale.x == 8, 3);
	}

	[Fact]
	public void AnAcceleratorMovesWithTheTilt()
	{
		Scenes.Extras.Add(("Accelerator", new Vector3(0, 5, 10)));
		Level(7);
		var egg = Find("Accelerator").transform;
		Assert.Equal(new Vector3(0, 5, 10), egg.position);
		Step("tilt:1,0.5");
		float from = Time.fixedTime;
		Engine.RunSeconds(0.5f);
		// Counts the fixed steps actually run, since 0.5 s need not be a whole number of steps.
		float steps = Mathf.Round((Time.fixedTime - from) / Time.fixedDeltaTime);
		// Moves -0.05 in x and +0.1 in y per step; for example, 25 steps end at x -1.25 and y 7.5.
		Assert.Equal(-0.05f * steps, egg.position.x, 3);
		Assert.Equal(5 + 0.1f * steps, egg.position.y, 3);
	}

	[Fact]
	public void ABirthBallGivesBirthOnABounceAtMostEvery3SecondsAndAPressShrinksItAway()
	{
		// One ball over the top of the gluddle's arc; another where the player presses to aim.
		Scenes.Extras.Add(("BirthBall", new Vector3(-6.5f, 12.1f, 10)));
		Scenes.Extras.Add(("BirthBall", new Vector3(-10.5f, 11.25f, 10)));
		Level(7);
		// Sorted by x, so the mother is the ball at -6.5 and the pressed ball the one at -10.5.
		var balls = All<BirthBallScript>().OrderByDescending(b => b.transform.position.x).ToArray();
		BirthBallScript mother = balls[0], pressed = balls[1];
		// Both balls must be ready to give birth before the launch.
		RunUntil(() => mother.Split && pressed.Split);
		Launch("200,620");
		RunUntil(() => Find("BirthBall(Clone)"));
		float born = Time.time;
		// A newborn starts almost at zero scale.
		Assert.True(Find("BirthBall(Clone)").transform.localScale.x < 0.1f);
		Assert.False(mother.Split);
		Assert.Contains("BirthballSound: ThisSound", Engine.Sounds);
		Assert.Contains("BirthballSound: FlrrrtSound", Engine.Sounds);
		RunUntil(() => !pressed);
		// Runs to 2.9 s after the birth, when the mother must still not be ready; another 0.2 s
		// later, it is ready again.
		Engine.RunSeconds(born + 2.9f - Time.time);
		Assert.False(mother.Split);
		Engine.RunSeconds(0.2f);
		Assert.True(mother.Split);
		// One birth in the 3 s (a newborn may itself be knocked away and shrink, so births are counted by their sound).
		Assert.Single(Engine.Sounds, s => s == "BirthballSound: ThisSound");
	}
}
