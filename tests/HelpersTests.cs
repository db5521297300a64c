/*
 * Places each helper object into level 7 and plays it, launching, pressing and stepping the engine
 * while checking parents, scale, statics on MainLevelScript and GluddleScript, GUI controls and
 * sounds. At adds the z of 10 that every placed object uses. NextGluddle sits between two launches
 * in tests that need a second gluddle.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>The level helpers of the catalogue (example/Objects.Helpers.cs), each met as a player meets it.</summary>
public class HelpersTests : Play
{
	static Vector3 At(float x, float y) => new Vector3(x, y, 10);

	/// <summary>The gluddle is lost: waits for the next one on the pad, ready to aim.</summary>
	static void NextGluddle(Rigidbody lost)
	{
		// Ml is read afresh on each check, so this holds only once a clone other than the lost one
		// sits in state 1; a further second passes before the next launch.
		RunUntil(() => Ml.gluddleClone != lost && Ml.state == 1);
		Engine.RunSeconds(1);
	}

	[Fact]
	public void APickupRidesOnTheGluddleAndGoesBackWhenTheGluddleIsLost()
	{
		Scenes.Extras.Add(("Pickup", At(0, -3)));
		var ml = Level(7);
		var pickup = GameObject.Find("Pickup").transform;
		Launch("400,330");
		var carrier = ml.gluddleClone;
		RunUntil(() => pickup.parent);
		Assert.Same(carrier.transform, pickup.parent);
		// Once picked up, the pickup sets Pickup to 3 on the carrier and Ammo to 5, and it rides
		// at scale 3.
		Assert.Equal(3, carrier.GetComponent<GluddleScript>().Pickup);
		Assert.Equal(5, MainLevelScript.Ammo);
		Assert.Equal(3, pickup.localScale.x);
		Assert.Contains("Pickup: pickup loop", Engine.Sounds);
		// When the carrier is destroyed, the pickup is unparented and returns to (0,-3) at scale
		// 1.5.
		RunUntil(() => !carrier);
		Assert.Null(pickup.parent);
		Assert.Equal(At(0, -3), pickup.position);
		Assert.Equal(1.5f, pickup.localScale.x);
		NoErrors();
	}

	[Fact]
	public void APressWithTheShooterPickupFiresABulletThatHitsTheBull()
	{
		Scenes.Extras.Add(("Pickup", At(-3, 1.5f)));
		var ml = Level(7);
		var bull = Bull;
		Launch("400,480");
		RunUntil(() => GameObject.Find("Pickup").transform.parent);
		// The press waits until the gluddle is within 5.3 units of the bull; the press alone
		// spends one ammo, from 5 to 4, and the bullet sound follows the release.
		RunUntil(() => Vector3.Distance(ml.gluddleClone.position, bull.transform.position) < 5.3f);
		Step("down:800,320");
		Assert.Equal(4, MainLevelScript.Ammo);
		Step("up:800,320", "frames:5");
		Assert.Contains(Engine.Sounds, s => s.StartsWith("BulletSound: ThisSounds2"));
		Assert.Equal(0, ml.numBull);
		Assert.True(bull.BullsIsHit);
		NoErrors();
	}

	[Fact]
	public void ASpiralSpinsClockwise()
	{
		Scenes.Extras.Add(("Spiral", At(0, 0)));
		Level(7);
		var spiral = GameObject.Find("Spiral").transform;
		float before = spiral.eulerAngles.z;
		Engine.RunSeconds(0.25f);
		// Mathf.Repeat folds the change into -180 to 180, so a wrap past zero still reads right:
		// from 10 to 350 degrees gives 350 - 10 + 180 = 520, folded to 160, minus 180 is -20, a
		// clockwise turn.
		Assert.InRange(Mathf.Repeat(spiral.eulerAngles.z - before + 180, 360) - 180, -40, -20);
	}

	[Fact]
	public void InsideTheAntiGravityZoneTheGluddleFloatsAndWrapsToTheOtherSide()
	{
		Scenes.Extras.Add(("AntiGravity", At(0, 0)));
		var ml = Level(7);
		Assert.True(ml.InSpace);
		Launch("900,160");
		var gluddle = ml.gluddleClone;
		Engine.RunSeconds(0.2f);
		Assert.False(gluddle.useGravity);
		Assert.True(gluddle.GetComponent<GluddleScript>().Float);
		RunUntil(() => gluddle.position.x > 20);
		RunUntil(() => gluddle.position.x < 0);
		// The gluddle crosses x 20 and comes back on the far side between -20 and -18.
		Assert.InRange(gluddle.position.x, -20, -18);
		NoErrors();
	}

	[Fact]
	public void HittingTheBackgrounderRecoloursTheBackground()
	{
		Scenes.Extras.Add(("Backgrounder", At(0, -3)));
		Level(7);
		var background = GameObject.Find("Background").guiTexture;
		var colours = GameObject.Find("Backgrounder").GetComponent<BackgrounderScript>().Colors.Cast<Color>().ToList();
		// The background starts on none of the listed colours, so matching one after the hit shows
		// that the backgrounder set it.
		Assert.DoesNotContain(background.color, colours);
		Launch("400,330");
		RunUntil(() => colours.Contains(background.color), 2);
		NoErrors();
	}

	[Fact]
	public void TheGlueBallGluesTheGluddleAndTheNextPressUnglues()
	{
		Scenes.Extras.Add(("GlueBall", At(0, -3)));
		var ml = Level(7);
		Launch("400,330");
		var gluddle = ml.gluddleClone;
		var script = gluddle.GetComponent<GluddleScript>();
		RunUntil(() => script.GluddleGlued, 2);
		Assert.True(ml.GluddleGlued);
		Assert.Equal("GlueBall", gluddle.transform.parent.name);
		Assert.Equal(Vector3.zero, gluddle.velocity);
		Vector3 glued = gluddle.position;
		Engine.RunSeconds(0.5f);
		Assert.Equal("GlueBall", gluddle.transform.parent.name);
		Assert.True((gluddle.position - glued).magnitude > 0.5f, "the gluddle turns with the ball");
		// A press and release frees the gluddle: both glue flags clear, the parent is dropped and
		// it leaves faster than 10.
		Step("down:400,330", "up:400,330", "frames:2");
		Assert.False(script.GluddleGlued);
		Assert.False(ml.GluddleGlued);
		Assert.Null(gluddle.transform.parent);
		Assert.True(gluddle.velocity.magnitude > 10);
		NoErrors();
	}

	[Fact]
	public void AHitOnTheGravityshiftBallTurnsGravityAndTheCameraOver()
	{
		Scenes.Extras.Add(("GravityshiftBall", At(0, -3)));
		var ml = Level(7);
		Assert.True(ml.GravityShift);
		Launch("400,330");
		RunUntil(() => MainLevelScript.GotoMinus180, 2);
		Assert.Equal(54, ml.SceneryPoints);
		Assert.Equal(8, Camera.main.GetComponent<MusicScript>().MusicState);
		// After 3.5 seconds the turn is done: GravityTransfer is -180, the camera is upside down
		// and gravity points up.
		Engine.RunSeconds(3.5f);
		Assert.Equal(-180, MainLevelScript.GravityTransfer);
		Assert.InRange(Camera.main.transform.eulerAngles.z, 179, 181);
		Assert.True(Physics.gravity.y > 0, $"gravity {Physics.gravity}");
		NoErrors();
	}

	[Fact]
	public void ATutorialBlockShowsAfterItsTimerAndHidesAgain()
	{
		Scenes.Extras.Add(("TutorialBlock", At(0, 0)));
		Level(7);
		var block = GameObject.Find("TutorialBlock").renderer;
		Assert.False(block.enabled);
		Engine.RunSeconds(1.2f);
		Assert.True(block.enabled);
		Assert.Contains("TutorialSound: ThisSounds", Engine.Sounds);
		Engine.RunSeconds(4);
		Assert.False(block.enabled);
	}

	[Fact]
	public void TheZwelBallShrinksAtEverySeparationAndGoesWhenSmall()
	{
		Scenes.Extras.Add(("ZwelBall", At(0, -3)));
		// Scale 1 at load means one separation halves it to 0.5 and the next removes it.
		Scenes.Adjust = () => GameObject.Find("ZwelBall").transform.localScale = Vector3.one;
		var ml = Level(7);
		var zwel = GameObject.Find("ZwelBall");
		Launch("400,330");
		var first = ml.gluddleClone;
		RunUntil(() => zwel.transform.localScale.x < 1, 2);
		Assert.Equal(0.5f, zwel.transform.localScale.x);
		NextGluddle(first);
		Launch("400,330");
		RunUntil(() => !zwel, 2);
		NoErrors();
	}

	[Fact]
	public void TheCrawlerSinksWhileTheGluddleWaitsAndCrawlsToItInRange()
	{
		Scenes.Extras.Add(("GlueBall", At(0, -3)));
		Scenes.Extras.Add(("Crawler", At(6, 3)));
		var ml = Level(7);
		var crawler = GameObject.Find("Crawler").GetComponent<Crawler>();
		// Before any launch, the crawler placed at y 3 has sunk to between -2.5 and -1.5.
		Assert.InRange(crawler.transform.position.y, -2.5f, -1.5f);
		Launch("400,330");
		var gluddle = ml.gluddleClone.transform;
		RunUntil(() => crawler.Active, 2);
		float before = Vector3.Distance(crawler.transform.position, gluddle.position);
		Engine.RunSeconds(1.5f);
		Assert.True(crawler.Active);
		Assert.Equal(10, crawler.transform.position.z);
		float after = Vector3.Distance(crawler.transform.position, gluddle.position);
		// In 1.5 seconds the crawler must close more than 2 units on the glued gluddle while
		// keeping z at 10.
		Assert.True(after < before - 2, $"from {before} to {after}");
		NoErrors();
	}

	[Fact]
	public void TheEyeLooksAtTheGluddleWhenItIsNear()
	{
		Scenes.Extras.Add(("Eye", At(0, 4)));
		var ml = Level(7);
		// Errors logged while loading are counted and allowed; only those after the launch fail
		// the test, in place of NoErrors.
		int early = Engine.Errors.Count;
		var eye = GameObject.Find("Eye").GetComponent<EyeScript>();
		Assert.Null(eye.target);
		Launch("400,480");
		RunUntil(() => eye.target, 2);
		Assert.Same(ml.gluddleClone.transform, eye.target);
		// The dot of the eye's forward with the direction to the gluddle nears 1 as the eye turns
		// to look, and it must gain over 0.2 in 0.1 seconds.
		float before = Vector3.Dot(eye.transform.forward, (eye.target.position - eye.transform.position).normalized);
		Engine.RunSeconds(0.1f);
		float after = Vector3.Dot(eye.transform.forward, (eye.target.position - eye.transform.position).normalized);
		Assert.True(after > before + 0.2f, $"from {before} to {after}");
		Assert.Equal(early, Engine.Errors.Count);
	}

	[Fact]
	public void ATutorialPopupPausesTheFirstPlayUntilItsButton()
	{
		Scenes.Extras.Add(("GUIpopup", At(0, 0)));
		var ml = Level(7);
		// State 0 holds the level before aiming while the popup shows; its button moves the state
		// to 1.
		Assert.Equal(0, ml.state);
		Assert.Contains(GUI.Controls, c => c.Text == "Press while the gluddle flies to freeze it");
		Step("click:button", "seconds:1");
		Assert.Equal(1, ml.state);
		Assert.False(GameObject.Find("GUIpopup"));
		Step("click:Pausebuttonlight", "frames:2", "click:Restart", "seconds:1");
		Assert.False(GameObject.Find("GUIpopup"));
		// A single popup sound across the restart shows the popup appears on the first play only.
		Assert.Single(Engine.Sounds, "GUIPopupSound: ThisSounds");
		Assert.Equal(1, Ml.state);
		NoErrors();
	}

	[Fact]
	public void SwitchBallsSoundOffUntilAllAreOnAndThenPuff()
	{
		Scenes.Extras.Add(("SwitchBall", At(0, -3)));
		Scenes.Extras.Add(("SwitchBall", At(4, 2)));
		var ml = Level(7);
		Launch("400,330");
		var first = ml.gluddleClone;
		// The first hit switches one ball on with the off sound while both balls remain; the
		// second launch, aimed higher, switches the other.
		RunUntil(() => ml.SwitchBallOnCount == 1, 2);
		Assert.Contains("SwitchBall (Off Sound): OffSound", Engine.Sounds);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("switchball").Length);
		NextGluddle(first);
		Launch("400,480");
		RunUntil(() => ml.SwitchBallOnCount == 2, 2);
		Engine.Frame();
		// One frame after the second switch both balls are gone, each leaving a SwitchPuff clone.
		Assert.Empty(GameObject.FindGameObjectsWithTag("switchball"));
		Assert.Equal(2, Object.FindObjectsOfType(typeof(GameObject)).Count(go => go.name == "SwitchPuff(Clone)"));
		Assert.Equal(5000, ml.SceneryPoints);
		NoErrors();
	}
}
