/*
 * Plays launch and impact sounds for a bullet and passes hits on bullseye-tagged objects to their
 * BullsEyeScript. Each sound plays from a short-lived object of its own. When the bullet leaves
 * the Gluddle clone, it turns solid and starts falling.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ShootBulletScript : MonoBehaviour
{
	// Public Variables
	public AudioClip[] ThisSounds;
	public int ThisSoundMax;
	public AudioClip[] ThisSounds2;
	public int ThisSoundMax2;	
	
	public void Start ()
	{
		// The lengths serve as the exclusive upper bound of the int Random.Range, so a length of 3
		// picks index 0, 1 or 2.
		ThisSoundMax = ThisSounds.Length;
		ThisSoundMax2 = ThisSounds2.Length;
		// The pitch range 1.0 to 1.0 always yields 1.0.
		PlayThisSound(ThisSounds2[UnityEngine.Random.Range(0, ThisSoundMax2)], UnityEngine.Random.Range(1.0f, 1.0f), UnityEngine.Random.Range(0.2f, 0.3f));
	}
	
	public void OnTriggerEnter (Collider other)
	{
			audio.Play();
		
			if (other.gameObject.name != "BorderBox" && other.gameObject.name != "Gluddle(Clone)" && other.gameObject.name != "Pickup") {
				PlayThisSound(ThisSounds[UnityEngine.Random.Range(0, ThisSoundMax)], UnityEngine.Random.Range(0.7f, 0.8f), UnityEngine.Random.Range(0.4f, 0.5f));
		
				if (other.gameObject.tag == "bullseye") {
						BullsEyeScript bullseyeScript = (BullsEyeScript)other.gameObject.GetComponent (typeof(BullsEyeScript));
						bullseyeScript.GetHitByABullet ();
				}
		}
	}
	
	public void OnTriggerExit (Collider other)
	{
       if (other.gameObject.name == "Gluddle(Clone)") {
			collider.isTrigger = false;
			rigidbody.useGravity = true;
       }	
	}

	public void PlayThisSound (AudioClip sound, float randomPitch, float randomVolume)
	{
		var NewSound = new GameObject ("BulletSound");
		var NewAudio = (AudioSource)NewSound.AddComponent (typeof(AudioSource));
		
		NewAudio.clip = sound;
		NewAudio.pitch = randomPitch;
		NewAudio.volume = randomVolume;

		NewAudio.priority = 70;
		NewAudio.Play ();
		// The extra 0.1 seconds lets the clip finish before its holder is removed.
		Destroy (NewSound, sound.length + 0.1f);
	}
	
	public void Main ()
	{
		
	}
}
