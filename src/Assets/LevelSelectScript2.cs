/*
 * Draws the second level-select page with the legacy immediate-mode GUI: three rows of seven
 * buttons for levels 22 to 42, plus Prev. and Menu buttons. Awake starts the shared menu music if
 * none is playing and reads the highest unlocked level. Start sizes the grid from fractions of the
 * screen, and OnGUI draws it each frame. A click sets disablemenu, which hides the grid; after a
 * level choice a LOADING box is shown until the scene changes.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelSelectScript2 : MonoBehaviour {
	public int nomRows;

	public int nomCols;

	public int n;

	public int maxAllowedLevel;

	public int i;

	public int j;

	public Texture EmptyTexture;

	public Texture EmptyTexture2;

	public GUISkin PauseSkin;

	public int width;

	public int height;

	public int hspace;

	public int vspace;

	public int vleft;

	public int leveloffset;

	public int top;

	public Texture LockTexture;

	public Texture NextButtonTexture;

	public Texture PreviousButtonTexture;

	public GUISkin MenuSkin;

	public AudioClip menumusic;

	public AudioClip selectsound;

	public bool disablemenu;

	public bool notloading;

	/// <summary>
	/// Creates the persistent object named MenuMusic that Awake here and MenuMusicScript look up by
	/// name. DontDestroyOnLoad keeps the looping clip playing across scene loads.
	/// </summary>
	public virtual void PlayClip(AudioClip sound) {
		GameObject musicObject = new GameObject("MenuMusic");
		AudioSource source = (AudioSource)musicObject.AddComponent(typeof(AudioSource));
		source.clip = sound;
		source.volume = 0.33f;
		source.priority = 1;
		source.Play();
		source.loop = true;
		DontDestroyOnLoad(musicObject);
	}

	public virtual void Awake() {
		notloading = false;
		disablemenu = false;
		// The lookup by name stops a second music object being created when this scene is entered
		// while the earlier one still plays.
		GameObject menuMusic = GameObject.Find("MenuMusic");
		if (menuMusic) {
			print("music already playing!");
		}
		else {
			PlayClip(menumusic);
		}
		// PlayerPrefs.GetInt returns 0 when MaxLevel was never saved, which leaves every button on
		// this page locked.
		maxAllowedLevel = PlayerPrefs.GetInt("MaxLevel");
		print("Maximum Level Gespeeld" + maxAllowedLevel);
	}

	public virtual void Start() {
		leveloffset = 5;
		nomRows = 6;
		nomCols = 4;
		n = 1;
		i = 0;
		j = 0;
		// Layout is proportional to the screen; the int casts truncate. At 1280x720: vleft = 42,
		// hspace = 40, width = height = 133, top = 58 and vspace = 69.
		vleft = (int)(0.033333335f * Screen.width);
		top = (int)(0.08125f * Screen.height);
		width = (int)(0.104166664f * Screen.width);
		height = width;
		hspace = (int)(0.03125f * Screen.width);
		vspace = (int)(0.096875f * Screen.height);
		AudioListener.pause = false;
	}

	public virtual void OnGUI() {
		if (!disablemenu) {
			GUI.skin = PauseSkin;
			// Each row maps a level to column level - 22 (or - 29, - 36), so x = vleft + column *
			// (hspace + width). With the 1280x720 numbers, level 25 sits at x = 42 + 3 * 173 =
			// 561.
			for (int level = 22; level < 29; level++) {
				// A level is unlocked when it is at or below the saved maximum. Locked levels
				// still draw a button, but it shows LockTexture and its click result is ignored.
				if (maxAllowedLevel >= level) {
					if (GUI.Button(new Rect(vleft + hspace * (level - 22) + width * (level - 22), top, width, height), string.Empty + level + string.Empty)) {
						disablemenu = true;
						print("open level " + level + " ");
						audio.PlayOneShot(selectsound);
						StopThis();
						// Loads by build index, not by name: leveloffset is 5, so level 22 opens
						// scene index 27.
						Application.LoadLevel(leveloffset + level);
					}
				}
				else {
					GUI.Button(new Rect(vleft + hspace * (level - 22) + width * (level - 22), top, width, height), LockTexture);
				}
			}
			for (int level = 29; level < 36; level++) {
				if (maxAllowedLevel >= level) {
					// The second row shifts down by one vspace plus one button height; the third
					// row shifts by two of each.
					if (GUI.Button(new Rect(vleft + hspace * (level - 29) + width * (level - 29), top + vspace * 1 + height * 1, width, height), string.Empty + level + string.Empty)) {
						disablemenu = true;
						print("open level " + level + " ");
						audio.PlayOneShot(selectsound);
						StopThis();
						Application.LoadLevel(leveloffset + level);
					}
				}
				else {
					GUI.Button(new Rect(vleft + hspace * (level - 29) + width * (level - 29), top + vspace * 1 + height * 1, width, height), LockTexture);
				}
			}
			for (int level = 36; level < 43; level++) {
				if (maxAllowedLevel >= level) {
					if (GUI.Button(new Rect(vleft + hspace * (level - 36) + width * (level - 36), top + vspace * 2 + height * 2, width, height), string.Empty + level + string.Empty)) {
						disablemenu = true;
						print("open level " + level + " ");
						audio.PlayOneShot(selectsound);
						StopThis();
						Application.LoadLevel(leveloffset + level);
					}
				}
				else {
					GUI.Button(new Rect(vleft + hspace * (level - 36) + width * (level - 36), top + vspace * 2 + height * 2, width, height), LockTexture);
				}
			}
			GUI.skin = MenuSkin;
			// Prev. and Menu set notloading as well as disablemenu, so no LOADING box is drawn for
			// these menu-to-menu jumps. Both buttons are two cells wide.
			if (GUI.Button(new Rect(vleft + hspace * 1 + width * 1, top + vspace * 3 + height * 3, 2 * width, height), "Prev.")) {
				notloading = true;
				disablemenu = true;
				audio.PlayOneShot(selectsound);
				Application.LoadLevel("levelselect");
			}
			if (GUI.Button(new Rect(vleft + hspace * 3 + width * 3, top + vspace * 3 + height * 3, 2 * width, height), "Menu")) {
				notloading = true;
				disablemenu = true;
				audio.PlayOneShot(selectsound);
				Application.LoadLevel("startmenu");
			}
		}
		else if (!notloading) {
			GUI.skin = MenuSkin;
			GUI.BeginGroup(new Rect(Screen.width / 2 - 200, Screen.height / 2, 400f, 400f));
			GUI.Box(new Rect(0f, 0f, 400f, 400f), "LOADING");
			GUI.EndGroup();
		}
	}

	public virtual void StopThis() {
	}

	public virtual void AutoForward() {
	}

	public virtual void FixedUpdate() {
		// Only the two landscape device orientations change the screen orientation; portrait,
		// face-up or unknown readings leave it unchanged. The early return just skips the second
		// check.
		if (DeviceOrientation.LandscapeLeft == Input.deviceOrientation) {
			if (ScreenOrientation.LandscapeLeft != Screen.orientation) {
				Screen.orientation = ScreenOrientation.LandscapeLeft;
			}
			return;
		}
		if (DeviceOrientation.LandscapeRight == Input.deviceOrientation) {
			if (ScreenOrientation.LandscapeRight != Screen.orientation) {
				Screen.orientation = ScreenOrientation.LandscapeRight;
			}
		}
	}

	public virtual void Main() {
	}
}
