/*
 * A loading screen that clears pause state, draws a logo laid out for 960x640, starts looping menu
 * music if none is playing, then frees unused assets at 0.75 s and loads the level named in
 * PlayerPrefs at 1.75 s.
 */
using UnityEngine;

[System.Serializable]
public class transfer_olddevice : MonoBehaviour {

public string GotoLevel;

public float hcalc;
public float vcalc;
public Texture BG;
public GameObject diceImage;

public Texture2D LogoLoading;
public AudioClip menumusic;

void Awake () {
// Undoes any paused time or audio left from the previous scene, which would otherwise stall the
// delayed calls in Start.
Time.timeScale = 1;
AudioListener.pause = false;
}

void cleanNow () {
Resources.UnloadUnusedAssets ();
System.GC.Collect();

}

void OnGUI () {
// At 1920x1280 hcalc is 2, so the logo is 868 wide and starts at 960 - 434 = 526.
GUI.DrawTexture( new Rect (Screen.width/2 - 217 * hcalc, 233 * vcalc, 434 * hcalc, 168 * vcalc), LogoLoading, ScaleMode.StretchToFill, true, 1.0f);
}

void Start () {
// this will ensure we scale from the main 960x640 design
hcalc = (Screen.width/960.0f);
vcalc = (Screen.height/640.0f);

// The music object survives scene loads, so finding it by name keeps a second copy from starting.
GameObject menuMusic = GameObject.Find("MenuMusic");
            if(menuMusic){
            print("music already playing!");
                } else { 
					PlayClip(menumusic);
					}

GotoLevel = PlayerPrefs.GetString("GotoLevel");
// A missing or empty key falls back to a fixed default level.
if (string.IsNullOrEmpty (GotoLevel)) GotoLevel = "level3_0006_pepsicloud";

Invoke ("cleanNow", 0.75f);
Invoke ("AutoForward", 1.75f);
}

void Update () {

}

void AutoForward() {
Application.LoadLevel(GotoLevel);
}

public void PlayClip(AudioClip sound) {
GameObject SoundObject = new GameObject("MenuMusic");
AudioSource Speaker = SoundObject.AddComponent<AudioSource>();
Speaker.clip = sound;
Speaker.priority = 1;
Speaker.volume = 0.33f;
Speaker.Play();
Speaker.loop = true;
// Keeps the music playing into the loaded level and later scenes.
DontDestroyOnLoad (SoundObject);
}
}
