/*
 * Moves an egg each physics step by the device's tilt, spins it at random per-axis rates, plays a
 * pitched sound when a collision ends, and can grow it back to its starting size. Awake caches the
 * transform and rigidbody, and Start depends on that cache, so Awake must run first. Start records
 * the x scale as oriSize, which the sound pitch and Grow both read. Each sound gets its own
 * temporary object tagged "eggsound", and the count of those objects gates further sounds.
 */
using UnityEngine;
[System.Serializable]

public class AcceleratorScript : MonoBehaviour {
	public float Accspeed = .001f;
	private float movex;
	private float iPx;
	public float moveThreshold = 0.3f;
	private Transform myTransform;
	private Renderer myRenderer;
	private Rigidbody myRigidbody;
	private Vector3 IphoneAcc;
	private float LowPassFilterFactor = .1f;
	private Vector3 lowPassValue = Vector3.zero;
	
	private Vector3 tilt = new Vector3();
	public AudioClip[] ThisSounds;
	public int rx;
	public int ry;
	public int rz;
	public float oriSize;
	public int ThisSoundMax;
	
    public virtual void Awake () {
		myTransform = transform;
		myRenderer = renderer;
		myRigidbody = rigidbody;
	}
	
	/// <summary>
	/// Moves the stored value 10% of the way toward each sample; starting at zero, samples of 1
	/// give 0.1, then 0.19, then 0.271.
	/// </summary>
	public virtual Vector3 LowPassFilter(Vector3 newSample) {
		lowPassValue = Vector3.Lerp(lowPassValue, newSample, LowPassFilterFactor);
		return lowPassValue;
	}
	
	public virtual void FixedUpdate () {
		IphoneAcc = Input.acceleration;
		
		// The accelerometer axes are swapped: device y drives world x (negated below) and device x
		// drives world y.
		tilt.x = IphoneAcc.y;
		tilt.y = IphoneAcc.x;
		
		Vector3 position = transform.position;
		// Each fixed step shifts by a tenth of the tilt; an acceleration y of 0.5 moves the egg
		// 0.05 left per step.
		position.x = transform.position.x+ tilt.x/10*-1;
		transform.position = position;
		position = transform.position;
		position.y = transform.position.y+ tilt.y/10;
		transform.position = position;
		
	}   
	
	public virtual void Start () {
		ThisSoundMax = ThisSounds.Length;
		// Integer Random.Range excludes the max, so each rate is -20 to 19; the same values set
		// the starting angle and the spin speed.
		rx = Random.Range(-20,20);
		ry = Random.Range(-20,20);
		rz = Random.Range(-20,20);
		myTransform.Rotate(rx,ry,rz);
		// Mass follows the x scale, so a uniformly scaled egg of size 2 weighs 2.
		myRigidbody.mass = myTransform.localScale.x;
		oriSize = myTransform.localScale.x;
	}
	
	/// <summary>
	/// Spins each frame by the stored rates scaled by MainLevelScript.DeltaTime.
	/// </summary>
	public virtual void LateUpdate () {
		//Rotation egg over its own axises
		myTransform.Rotate(MainLevelScript.DeltaTime * rx,MainLevelScript.DeltaTime * ry,MainLevelScript.DeltaTime * rz);
	}
	
	public virtual void OnCollisionExit (Collision other) {
		//If eggsounds are playing below 3, then play sound
		if(GameObject.FindGameObjectsWithTag("eggsound").Length < 3){
			// Bigger eggs sound lower: oriSize 2 gives scalesize 0.1 and a pitch between 0.8 and
			// 1.0.
			float scalesize = oriSize/20f;
			float pitch = Random.Range(0.9f-scalesize,1.1f-scalesize);
			
			PlayThisSound(ThisSounds[Random.Range(0,ThisSoundMax)],pitch,Random.Range(0.7f,0.8f));
		}
	}
	
	public virtual void StartGrow () {
		// Grow runs every 0.01 s until it cancels itself after reaching oriSize.
		InvokeRepeating("Grow",0.01f,0.01f);
	}
	
	public virtual void Grow () {
		print("grow!");
		//Check if egg scale is smaller than the original scale and grow with 0.1
		if(transform.localScale.x < oriSize){
			Vector3 scale = myTransform.localScale;
			scale.x = myTransform.localScale.x+0.1f;
			myTransform.localScale = scale;
			scale = myTransform.localScale;
			scale.y = myTransform.localScale.y+0.1f;
			myTransform.localScale = scale;
			scale = myTransform.localScale;
			scale.z = myTransform.localScale.z+0.1f;
			myTransform.localScale = scale;
		}
		else{
			Vector3 scale = myTransform.localScale;
			scale.x = oriSize;
			myTransform.localScale = scale;
			scale = myTransform.localScale;
			scale.y = oriSize;
			myTransform.localScale = scale;
			scale = myTransform.localScale;
			scale.z = oriSize;
			myTransform.localScale = scale;
			CancelInvoke("Grow");
		}
	}
	
	public virtual void PlayThisSound (AudioClip sound,float randomPitch,float randomVolume) {
	    // The object is destroyed 0.1 s after the clip ends, so the "eggsound" count drops as
	    // sounds finish.
	    GameObject soundObject = new GameObject("EggSound");
	    AudioSource audioSource = (AudioSource) soundObject.AddComponent(typeof (AudioSource));
	    audioSource.clip = sound;
	    audioSource.pitch = randomPitch;
	    audioSource.volume = randomVolume;
	    soundObject.tag = "eggsound";
	    //increase priority to cut of some sounds after a lot of sounds
	    audioSource.priority = 70;
	    audioSource.Play ();
	    Destroy (soundObject, sound.length+0.1f);
	}
}
