/*
 * Plays a puff sound on start through a temporary tagged audio object, skipping it when three or
 * more such objects already exist.
 */
using UnityEngine;

[System.Serializable]
public class PuffScript : MonoBehaviour {
	public AudioClip[] ThisSounds3;
	public int Knetterplays = 0;
	
	public PuffScript ()
	{
		
	}
	
	public void PlayPuffSound ()
	{
		// Pitch and volume each vary between 0.8 and 1 so repeated puffs sound different.
		PlayThisSound (ThisSounds3 [0], UnityEngine.Random.Range (0.8f, 1f), UnityEngine.Random.Range (0.8f, 1f));
	}
	
	public void Start ()
	{
		// Counts live objects tagged by PlayThisSound, which keeps overlapping puff sounds to
		// about three.
		if (GameObject.FindGameObjectsWithTag ("switchpuffsound").Length < 3) {
			PlayPuffSound ();
			print ("PlayExplosound");
		}
	}
	
	public void PlayThisSound (AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject soundObject;
		AudioSource thisSound;
		soundObject = new GameObject ("Explosion Switchball");
		thisSound = (soundObject.AddComponent (typeof(AudioSource)) as AudioSource);
		thisSound.clip = sound;
		thisSound.pitch = randomPitch;
		thisSound.volume = randomVolume;
		soundObject.tag = "switchpuffsound";
		thisSound.priority = 70;
		thisSound.Play ();
		// Removing the object just after the clip ends frees its tag from the count above.
		UnityEngine.Object.Destroy (soundObject, sound.length + 0.1f);
	}
}
