/*
 * Sizes, scrolls and tints a full-screen background GUITexture. Awake caches the colour of the
 * object named Background and derives the aspect correction. Start fits the image to the screen
 * and, unless the level's MainLevelScript reports a static camera, doubles it so MoveBG can shift
 * it against Camera.main for parallax. LargerBG/SmallerBG and the two flash pairs are timed chains
 * that reschedule themselves with Invoke and cancel their opposite. They share the scale bounds
 * and cached colours set up here.
 */
using System;
using UnityEngine;

[Serializable]
public class backgroundcamscript : MonoBehaviour {
	public Texture BG;

	public float DeviceRatio;

	public float offset;

	public float PicRatio;

	public float sizer;

	public float BGlargeX;

	public float BGlargeY;

	public float BGsmallX;

	public float BGsmallY;

	public GameObject Launchpad;

	public MainLevelScript MainLevelScript;

	public bool StaticCam;

	public int OldDevice;

	public bool AutoLarger;

	public GameObject Background;

	public float textureColorOriginal;

	public float textureColorOriginalr;

	public float textureColorOriginalg;

	public float textureColorOriginalb;

	public float textureFlashDiff;

	public float textureFlashDiff2;

	/// <summary>
	/// Static, so one value is shared by every instance: 1 for the three named backgrounds, 0 for
	/// any other texture.
	/// </summary>
	[NonSerialized]
	public static int PausebuttonImg;

	public virtual void Awake() {
		Background = GameObject.Find("Background");
		OldDevice = PlayerPrefs.GetInt("OldDevice");
		// An object named Background with a GUITexture must exist when Awake runs. Its colour at
		// that moment is what every flash returns to.
		textureColorOriginal = Background.guiTexture.color.a;
		textureColorOriginalr = Background.guiTexture.color.r;
		textureColorOriginalg = Background.guiTexture.color.g;
		textureColorOriginalb = Background.guiTexture.color.b;
		// Flash limits: BGflash dims alpha to 0.08 below its starting value, and BGflashbright
		// raises the colour until red reaches 0.8.
		textureFlashDiff = textureColorOriginal - 0.08f;
		textureFlashDiff2 = 0.8f;
		guiTexture.texture = BG;
		if ((BG.name == "Background_Yellow_new") || (BG.name == "background_pink_new") || (BG.name == "Background_Lime_new")) {
			PausebuttonImg = 1;
		}
		else {
			PausebuttonImg = 0;
		}
		// sizer compares the screen with a 4:3 picture. On a 16:9 screen it is 1.778 / 1.333 =
		// 1.333, so Start stretches the height by a third. offset works out to -Screen.width / 24,
		// for example -40 at width 960.
		DeviceRatio = (float)Screen.width / Screen.height;
		PicRatio = 1.33333337f;
		float wideWidth = Screen.width * 0.6666667f;
		float normalWidth = Screen.width * 0.75f;
		offset = (wideWidth - normalWidth) / 2;
		sizer = DeviceRatio / PicRatio;
	}

	public virtual void Start() {
		// Without a Launchpad object the background is treated as static and is never enlarged or
		// moved.
		if (GameObject.Find("Launchpad")) {
			Launchpad = GameObject.Find("Launchpad");
			MainLevelScript = (MainLevelScript)Launchpad.GetComponent("MainLevelScript");
			StaticCam = MainLevelScript.StaticCamera;
		}
		else {
			StaticCam = true;
		}
		print("Background Static: " + StaticCam);
		Vector3 scale = transform.localScale;
		scale.y = transform.localScale.y * sizer;
		transform.localScale = scale;
		// The bounds are recorded before enlarging, so they are 2x and 1.5x the aspect-corrected
		// scale. The background then starts at the large bound.
		if (!StaticCam) {
			BGlargeX = transform.localScale.x * 2f;
			BGlargeY = transform.localScale.y * 2f;
			BGsmallX = transform.localScale.x * 1.5f;
			BGsmallY = transform.localScale.y * 1.5f;
			scale = transform.localScale;
			scale.x = transform.localScale.x * 2f;
			transform.localScale = scale;
			scale = transform.localScale;
			scale.y = transform.localScale.y * 2f;
			transform.localScale = scale;
		}
		MoveBG();
	}

	public virtual void MoveBG() {
		if (!StaticCam) {
			// Parallax: the background moves opposite to the camera at 1/500 of its offset, so a
			// camera at x = 100 puts it at 0.5 - 0.2 = 0.3.
			float target = 0.5f - Camera.main.transform.position.x / 500;
			Vector3 position = transform.position;
			position.x = target;
			transform.position = position;
			target = 0.5f - Camera.main.transform.position.y / 500;
			position = transform.position;
			position.y = target;
			transform.position = position;
		}
		// MoveBG reschedules itself with no stop condition, every 0.1 s on old devices and every
		// 0.05 s otherwise. The reschedule also runs when the camera is static.
		if (OldDevice == 1) {
			Invoke("MoveBG", 0.1f);
		}
		else {
			Invoke("MoveBG", 0.05f);
		}
	}

	public virtual void LargerBG() {
		// Cancelling a pending shrink keeps the two chains from fighting over the scale.
		CancelInvoke("SmallerBG");
		// Grows both axes by 0.1 per step until x reaches BGlargeX, scheduling further steps only
		// while AutoLarger is true. At the bound, AutoLarger is cleared and MoveBG re-places the
		// image.
		if (!(transform.localScale.x >= BGlargeX)) {
			if (!StaticCam) {
				float size = transform.localScale.x + 0.1f;
				Vector3 scale = transform.localScale;
				scale.x = size;
				transform.localScale = scale;
				size = transform.localScale.y + 0.1f;
				scale = transform.localScale;
				scale.y = size;
				transform.localScale = scale;
				if (AutoLarger) {
					Invoke("LargerBG", 0.05f);
				}
			}
			return;
		}
		AutoLarger = false;
		MoveBG();
	}

	public virtual void LargerBGNOW() {
		// LargerBG runs before AutoLarger is set, so whether this first call schedules more steps
		// depends on AutoLarger's earlier value.
		LargerBG();
		AutoLarger = true;
	}

	public virtual void SmallerBG() {
		CancelInvoke("LargerBG");
		// Each shrink step recentres at 0.5, 0.5 and takes 0.1 off both axes every 0.05 s until x
		// is at most BGsmallX. With a static camera nothing happens.
		if (!(transform.localScale.x <= BGsmallX) && !StaticCam) {
			Vector3 position = transform.position;
			position.x = 0.5f;
			transform.position = position;
			position = transform.position;
			position.y = 0.5f;
			transform.position = position;
			float size = transform.localScale.x - 0.1f;
			Vector3 scale = transform.localScale;
			scale.x = size;
			transform.localScale = scale;
			size = transform.localScale.y - 0.1f;
			scale = transform.localScale;
			scale.y = size;
			transform.localScale = scale;
			Invoke("SmallerBG", 0.05f);
		}
	}

	public virtual void BGflash() {
		Color color = Background.guiTexture.color;
		// Dims alpha by 0.005 every 0.02 s, so the 0.08 drop takes about 16 steps. It then hands
		// off to BGbacktonormal after 0.05 s.
		if (!(color.a <= textureFlashDiff)) {
			color.a -= 0.005f;
			Background.guiTexture.color = color;
			Invoke("BGflash", 0.02f);
		}
		else {
			Invoke("BGbacktonormal", 0.05f);
		}
		print(color.a);
	}

	public virtual void BGbacktonormal() {
		CancelInvoke("BGflash");
		Color color = Background.guiTexture.color;
		if (!(color.a >= textureColorOriginal)) {
			color.a += 0.01f;
			Background.guiTexture.color = color;
			Invoke("BGbacktonormal", 0.03f);
			return;
		}
		// Rising in 0.01 steps can pass the cached alpha, so the exact original value is written
		// back at the end.
		Color restored = Background.guiTexture.color;
		restored.a = textureColorOriginal;
		Background.guiTexture.color = restored;
	}

	public virtual void BGflashbright() {
		Color color = Background.guiTexture.color;
		// Brightens r, g and b by 0.2 per step until red reaches 0.8; only the red channel is
		// tested.
		if (!(color.r >= textureFlashDiff2)) {
			color.r += 0.2f;
			color.g += 0.2f;
			color.b += 0.2f;
			Background.guiTexture.color = color;
			Invoke("BGflashbright", 0.02f);
		}
		else {
			Invoke("BGbacktonormal2", 0.05f);
		}
	}

	public virtual void BGbacktonormal2() {
		CancelInvoke("BGflashbright");
		Color color = Background.guiTexture.color;
		if (!(color.r <= textureColorOriginalr)) {
			color.r -= 0.1f;
			color.g -= 0.1f;
			color.b -= 0.1f;
			Background.guiTexture.color = color;
			Invoke("BGbacktonormal2", 0.05f);
			return;
		}
		// All three channels are restored from the values cached in Awake, because 0.1 steps need
		// not land exactly on them.
		Color restored = Background.guiTexture.color;
		restored.r = textureColorOriginalr;
		Background.guiTexture.color = restored;
		restored = Background.guiTexture.color;
		restored.g = textureColorOriginalg;
		Background.guiTexture.color = restored;
		restored = Background.guiTexture.color;
		restored.b = textureColorOriginalb;
		Background.guiTexture.color = restored;
	}

	public virtual void Main() {
	}
}
