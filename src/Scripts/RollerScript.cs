/*
 * A rolling boulder whose looping AudioSource follows its horizontal speed while in contact and
 * fades out otherwise. Impact sounds are skipped once two or more objects tagged
 * "rollerimpactsound" exist. The first contact with the gluddle or another roller adds 9 scenery
 * points and one avalanche count. StartGrow, called by the orange portal after a jump, grows it
 * back to its original scale.
 */
using UnityEngine;

[System.Serializable]
public class RollerScript : MonoBehaviour {
	public int rx;	
	public int ry;	
	public int rz;
	public float oriSize;
	public AudioClip[] ThisSounds;
	public int ThisSoundMax;
	
	Transform myTransform;
	Renderer myRenderer;
	Rigidbody myRigidbody;
	public bool FadeOut = false;
	/// <summary>
	/// Once true, it stays set, so each roller scores and counts toward AvalancheThislevel only
	/// once.
	/// </summary>
	public bool Rolledbygluddle;
	public GameObject Launchpad;
	public MainLevelScript MainLevelScript_Clone;
	
	public RollerScript ()
	{
		
	}
	
	public void Awake ()
	{
		Launchpad = GameObject.Find ("Launchpad");
		MainLevelScript_Clone = Launchpad.GetComponent (typeof(MainLevelScript)) as MainLevelScript;
		myTransform = transform;
		myRenderer = renderer;
		myRigidbody = rigidbody;
	}
	
	public void Start ()
	{
		ThisSoundMax = ThisSounds.Length;
		rx = UnityEngine.Random.Range (-20, 20);
		ry = UnityEngine.Random.Range (-20, 20);
		rz = UnityEngine.Random.Range (-20, 20);
		myTransform.Rotate (rx, ry, rz);
		// Mass equals the x scale and is cut by 20% when slow mode is off, so scale 2 gives mass
		// 1.6.
		myRigidbody.mass = transform.localScale.x;
		if (!MainLevelScript.EnableSlowMode) {
			myRigidbody.mass = myRigidbody.mass * 0.8f;
		}
		oriSize = transform.localScale.x;
	}
	
	public void Update ()
	{
		// Volume falls 0.05 per frame, so 0.5 reaches 0 in about ten frames, after which the
		// source is stopped.
		if (FadeOut) {
			if (audio.volume <= 0) {
				audio.Stop ();
			} else {
				audio.volume = audio.volume - 0.05f;
			}
		}	
	}
	
	public void StartGrow ()
	{
		// Grow repeats until the roller reaches oriSize, and then cancels itself.
		InvokeRepeating ("Grow", 0.01f, 0.01f);
	}
	
	public void OnCollisionExit (Collision other)
	{
		float pitch;
		float impactStrength;
		// Needs a relative speed of at least 0.5 and fewer than two live sound objects with the
		// shared tag.
		if (other.relativeVelocity.magnitude >= 0.5f && GameObject.FindGameObjectsWithTag ("rollerimpactsound").Length <  2) {
			pitch = UnityEngine.Random.Range (0.9f, 1f);
			impactStrength = other.relativeVelocity.magnitude / 20;
			PlayThisSound (ThisSounds [UnityEngine.Random.Range (0, ThisSoundMax)], pitch, UnityEngine.Random.Range (0.3f, 0.4f));
		}
		if (!Rolledbygluddle) {
			if (other.gameObject.name == "Gluddle(Clone)" || other.gameObject.tag == "roller") {
				MainLevelScript_Clone.RaiseSceneryScore (9);
				MainLevelScript.AvalancheThislevel += 1;
				Rolledbygluddle = true;
			}
		}
	}
	
	public void OnCollisionStay (Collision other)
	{
		// Only x velocity is used. A roll of 2 gives volume 0.3, and pitch is 1.1 - oriSize * 0.1,
		// so oriSize 3 plays at 0.8.
		var roll = Mathf.Abs(rigidbody.velocity.x);
		if (roll >= 0.01f) {
			FadeOut = false;
			if (!audio.isPlaying) {
				audio.Play ();
			}
			audio.volume = roll * 0.1f + 0.1f;
			audio.pitch = 1.1f - oriSize * 0.1f;
		} else {
			FadeOut = true;
		}	
	}
	
	public void OnCollisionExit ()
	{
		if (GameObject.FindGameObjectsWithTag ("rollerimpactsound").Length < 2) {						
			var pitch = UnityEngine.Random.Range (0.3f, 0.5f);
			PlayThisSound (ThisSounds [UnityEngine.Random.Range (0, ThisSoundMax)], pitch, UnityEngine.Random.Range (0.1f, 0.2f));
		}
		FadeOut = true;
	}
	
	public void Grow ()
	{
		print ("grow!");
		// Adds 0.1 per axis until x reaches oriSize, then sets the scale exactly to oriSize.
		// Growing from near 0 to 1.5 takes about fifteen calls.
		if (transform.localScale.x < oriSize) {
			Vector3 grown = myTransform.localScale;
			grown.x = transform.localScale.x + 0.1f;
			grown.y = transform.localScale.y + 0.1f;
			grown.z = transform.localScale.z + 0.1f;
			myTransform.localScale = grown;
		} else {
			myTransform.localScale = new Vector3 (oriSize, oriSize, oriSize);
			CancelInvoke ("Grow");
		}
	}
	
	/// <summary>
	/// Each impact sound lives on a tagged temporary object, removed 0.1 s after the clip ends,
	/// which is what the limit above counts.
	/// </summary>
	public void PlayThisSound (AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject soundObject;
		AudioSource thisSound;
		soundObject = new GameObject ("RollSound");
		thisSound = soundObject.AddComponent (typeof(AudioSource)) as AudioSource;
		thisSound.clip = sound;
		thisSound.pitch = randomPitch;
		thisSound.volume = randomVolume;
		soundObject.tag = "rollerimpactsound";
		thisSound.priority = 70;
		thisSound.Play ();
		UnityEngine.Object.Destroy (soundObject, sound.length + 0.1f);
	}
}
