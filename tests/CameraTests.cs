/*
 * Checks the camera in level 7 and in follow level 60: tracking the gluddle, pinch zoom on
 * Android, a shake that decays, the lift CamScript gives, and the background's image, pause button
 * style and aspect scale.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class CameraTests : Play
{
	[Fact]
	public void InAFollowLevelTheCameraFollowsTheGluddle()
	{
		var ml = Level(60);
		Assert.False(ml.StaticCamera);
		Launch("700,600");
		Engine.RunSeconds(0.8f);
		Vector3 cam = Camera.main.transform.position, gluddle = ml.gluddleClone.position;
		// Passes only if the camera is nearer the gluddle in y than a fixed y of -6 is.
		Assert.True(Mathf.Abs(cam.y - gluddle.y) < Mathf.Abs(-6 - gluddle.y), $"camera {cam} gluddle {gluddle}");
	}

	[Fact]
	public void InAFollowLevelTwoFingersPinchedTogetherZoomOut()
	{
		Level(60, RuntimePlatform.Android);
		Step("pinch:400:100");
		Assert.Equal(20f, Camera.main.orthographicSize, 1);
	}

	[Fact]
	public void AShakeMovesTheCameraAndDiesDown()
	{
		Level(7);
		Vector3 still = Camera.main.transform.position;
		// shakeInt is static, so setting it starts a shake: one frame moves the camera, and three
		// seconds bring the value below 0.001.
		MainLevelScript.shakeInt = 0.5f;
		Engine.Frame();
		Assert.NotEqual(still, Camera.main.transform.position);
		Engine.RunSeconds(3);
		Assert.True(MainLevelScript.shakeInt < 0.001f);
	}

	[Fact]
	public void CamScriptLiftsTheCameraToAGluddleAboveIt()
	{
		Scenes.Extras.Add(("CamScript", Vector3.zero));
		var ml = Level(7);
		Assert.Equal(-1.5f, Camera.main.transform.position.y);
		Launch("200,620");
		float highest = -1.5f;
		// The peak over 30 frames is kept because the camera drops back to -1.5 once the gluddle
		// has passed; the peak may not exceed the gluddle's height.
		for (int i = 0; i < 30; i++) { Engine.Frame(); highest = System.Math.Max(highest, Camera.main.transform.position.y); }
		Assert.True(highest > 5 && highest <= ml.gluddleClone.position.y + 0.01f, $"camera up to {highest}, gluddle at {ml.gluddleClone.position}");
		Engine.RunSeconds(1);
		Assert.Equal(-1.5f, Camera.main.transform.position.y);
		NoErrors();
	}

	[Fact]
	public void TheBackgroundTakesItsImageAndItChoosesThePauseButton()
	{
		Scenes.Adjust = () => GameObject.Find("Background").GetComponent<backgroundcamscript>().BG = new Texture2D("Background_Yellow_new");
		Level(7);
		var bg = GameObject.Find("Background");
		Assert.Equal("Background_Yellow_new", bg.guiTexture.texture.name);
		Assert.Equal("Pausebuttondark", Ml.PausebuttonStyle);
	}

	[Fact]
	public void ABackgroundImageIsStretchedToTheScreensAspect()
	{
		Scenes.Extras.Add(("BackgroundImage", new Vector3(0, 0, 20)));
		Level(7);
		Assert.Equal(1.125f, GameObject.Find("BackgroundImage").transform.localScale.y, 3);
	}
}
