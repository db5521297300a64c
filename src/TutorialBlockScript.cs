/*
 * Hides a tutorial panel at load, shows it with its texture after Timer seconds, optionally hides
 * it again after Hide seconds, and plays a one-shot sound when it appears.
 */
using UnityEngine;

[System.Serializable]
public class TutorialBlockScript : MonoBehaviour {

public AudioClip ThisSounds;

public Texture TutorialSkin;

public int Timer;
public int Hide;

void Awake () {
// Hidden here so the panel stays invisible until Start's delayed ShowMe runs.
renderer.enabled = false;
}

void Start () {
Invoke("ShowMe", Timer);
// Zero or less keeps the panel up for good; Hide counts from Start, so a Hide shorter than Timer
// fires first and the panel still ends shown.
if (Hide > 0) Invoke("HideMe", Hide);
renderer.material.mainTexture = TutorialSkin;
}

void ShowMe () {
renderer.enabled = true;
if (ThisSounds) PlayThisSound(ThisSounds, 1f, 0.4f);
}
void HideMe () {
renderer.enabled = false;
}

public void PlayThisSound(AudioClip sound, float randomPitch, float randomVolume) {
GameObject SoundObject = new GameObject("TutorialSound");
AudioSource Speaker = SoundObject.AddComponent<AudioSource>();
Speaker.clip = sound;
Speaker.pitch = randomPitch;
Speaker.volume = randomVolume;
Speaker.priority = 70;
Speaker.Play();
// The extra 0.1 s lets the clip finish before its holder is destroyed.
Destroy(SoundObject, (sound.length+0.1f));
}
}
