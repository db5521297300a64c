/*
 * A ball that spins slowly and pulses its uniform scale between sizeMin and sizeMax, starting in a
 * random direction. Touching anything with a rigidbody or the gluddle tag switches it to
 * shrinking. Leaving a collision plays two layered sounds whose pitch rises with the current size.
 */
using UnityEngine;

[System.Serializable]
public class PulseBallScript : MonoBehaviour {
	Transform myTransform;
	Renderer myRenderer;
	public AudioClip[] ThisSounds;
	public AudioClip[] ThisSounds2;
	public int ThisSoundMax;
	
	public int rx;
	public int ry;
	public int rz;
	public float oriSize;
	public Vector3 oriPos;
	public Material[] bumperskins;
	public float mySize;
	public bool grow;
	public float sizeMax;
	public float sizeMin;
	public float growSpeed;
	
	public PulseBallScript ()
	{
		
	}
	
	public void Start ()
	{
		myTransform = transform;
		myRenderer = renderer;
		
		ThisSoundMax = ThisSounds.Length;
		
		// Integer Random.Range excludes the maximum, so each angle runs from -20 to 19.
		rx = UnityEngine.Random.Range (-20, 20);
		ry = UnityEngine.Random.Range (-20, 20);
		rz = UnityEngine.Random.Range (-20, 20);
		
		myTransform.Rotate (rx, ry, rz);
		
		oriSize = transform.localScale.x;
		oriPos = transform.position;
		
		// Range(1, 3) yields 1 or 2, an even chance of starting to shrink or grow.
		var coinToss = UnityEngine.Random.Range (1, 3);
		if (coinToss == 1) {
			grow = false;
		} else {
			grow = true;
		}
		mySize = myTransform.localScale.x;
	}
	
	public void Update ()
	{
		myTransform.Rotate (MainLevelScript.DeltaTime * rx, MainLevelScript.DeltaTime * ry, MainLevelScript.DeltaTime * rz);
		if (grow) {
			// The step is scaled by Time.timeScale, not by frame time, so with growSpeed 0.01 the
			// scale changes 0.01 per frame whatever the frame rate.
			mySize += growSpeed * Time.timeScale;
			// Size is clamped at each bound and the direction flips, so it bounces between sizeMin
			// and sizeMax.
			if (mySize >= sizeMax) {
				mySize = sizeMax;
				grow = false;
			}	
			myTransform.localScale = new Vector3(mySize, mySize, mySize);
			
		} else {
			mySize -= growSpeed * Time.timeScale;
			if (mySize <= sizeMin) {
				mySize = sizeMin;
				grow = true;
			}	
			myTransform.localScale = new Vector3(mySize, mySize, mySize);
		}
	}	
	
	public void OnCollisionEnter (Collision other)
	{
		// Any rigidbody already passes, so the tag test matters only for a gluddle-tagged object
		// without a rigidbody.
		if (other.gameObject.tag == "gluddle" || other.rigidbody) {
			grow = false;	
		}
	}
	
	public void OnCollisionExit ()
	{
		// Pitch is 0.8 - (5 - size) / 10 plus 0.05 to 0.1. Size 5 gives 0.85 to 0.9, and size 3
		// gives 0.65 to 0.7. Volume is pitch / 5 plus 0.05 to 0.1, so a pitch of 0.9 gives 0.23 to
		// 0.28.
		var pitch = 0.8f - (5 - mySize) / 10 + UnityEngine.Random.Range (0.05f, 0.1f);
		var volume = pitch / 5 + UnityEngine.Random.Range (0.05f, 0.1f);
		// The first clip uses its own random volume of 0.8 to 1; only the second uses the computed
		// volume.
		PlayThisSound (ThisSounds [UnityEngine.Random.Range (0, ThisSoundMax)], pitch, UnityEngine.Random.Range (0.8f, 1f));
		PlayThisSound (ThisSounds2 [UnityEngine.Random.Range (0, ThisSounds2.Length)], pitch, volume);
	}
	
	public void PlayThisSound (AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject soundObject;
		AudioSource thisSound;
		soundObject = new GameObject ("PulseBallSound");
		thisSound = (soundObject.AddComponent (typeof(AudioSource)) as AudioSource);
		thisSound.clip = sound;
		thisSound.loop = false;
		thisSound.pitch = randomPitch;
		thisSound.volume = randomVolume;
		thisSound.priority = 70;
		thisSound.Play ();
		UnityEngine.Object.Destroy (soundObject, sound.length + 0.1f);
	}
}
