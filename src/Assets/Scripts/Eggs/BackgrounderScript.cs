/*
 * Spinning egg that recolours the GameObject named "Background" when it hits something and plays a
 * low, quiet sound when the contact ends. Awake caches components and fills the colour palette;
 * Start finds the background and records oriSize, so both must run before any collision. Ending a
 * contact sets LockBackground, which blocks recolouring, and an Invoke clears the lock 0.8 s
 * later. Grow and PlayThisSound work as in the tilt-driven egg.
 */
using UnityEngine;
[System.Serializable]

public class BackgrounderScript : MonoBehaviour {
	public AudioClip[] ThisSounds;
	public int rx;
	public int ry;
	public int rz;
	public float oriSize;
	public int ThisSoundMax;
	public GameObject Background;
	public bool Night;
	public bool Intense;
	public bool LockBackground;
	public float v1;
	public float v2;
	public float v3;
	/// <summary>
	/// Holds boxed Color values; they are cast back to Color when read.
	/// </summary>
	public UnityScript.Lang.Array Colors = new UnityScript.Lang.Array();
	private Transform myTransform;
	private Renderer myRenderer;
	private Rigidbody myRigidbody;
	
	public virtual void Awake () {
		myTransform = transform;
		myRenderer = renderer;
		myRigidbody = rigidbody;
		
		
		// 29 entries; the first three are listed twice, so they are picked twice as often.
		Colors = new UnityScript.Lang.Array (new object[] {
		new Color(0.07706044f,0.2363556f,0.4678533f),
		new Color(0.09594541f,0.2570128f,0.4876598f),
		new Color(0.06755733f,0.3063931f,0.5465057f),
		new Color(0.07706044f,0.2363556f,0.4678533f),
		new Color(0.09594541f,0.2570128f,0.4876598f),
		new Color(0.06755733f,0.3063931f,0.5465057f),
		new Color(0.2350123f,0.4100264f,0.324211f),
		new Color(0.3754024f,0.3208494f,0.2781927f),
		new Color(0.4455769f,0.1709728f,0.3820114f),
		new Color(0.08243537f,0.5812246f,0.5383633f),
		new Color(0.2218112f,0.5629146f,0.2400376f),
		new Color(0.2869281f,0.1907108f,0.209829f),
		new Color(0.1097071f,0.4789644f,0.4657231f),
		new Color(0.1092273f,0.3142286f,0.4996817f),
		new Color(0.009095479f,0.3111741f,0.4977335f),
		new Color(0.1561673f,0.04965241f,0.4746597f),
		new Color(0.4388614f,0.4289377f,0.5638826f),
		new Color(0.4346337f,0.3226025f,0.3109187f),
		new Color(0.06048929f,0.150429f,0.5607072f),
		new Color(0.673347f,0.1691333f,0.2855929f),
		new Color(0.08355398f,0.547708f,0.5275121f),
		new Color(0.6594158f,0.4186847f,0.6376628f),
		new Color(0.07185795f,0.546003f,0.5271337f),
		new Color(0.514252f,0.4193138f,0.3454863f),
		new Color(0.6139386f,0.3907889f,0.6044818f),
		new Color(0.2050072f,0.2744285f,0.2757294f),
		new Color(0.4346016f,0.4560774f,0.3795807f),
		new Color(0.5307159f,0.378316f,0.6026097f),
		new Color(0.5480617f,0.136445f,0.4108041f)});
	
	}
	
	public virtual void Start () {	
		// Looked up by name once here; OnCollisionEnter uses this reference.
		Background = GameObject.Find("Background");
		ThisSoundMax = ThisSounds.Length;
		rx = Random.Range(-20,20);
		ry = Random.Range(-20,20);
		rz = Random.Range(-20,20);
		// Rates are -20 to 19, because integer Random.Range excludes the max; they set both the
		// starting angle and the spin speed.
		myTransform.Rotate(rx,ry,rz);
		myRigidbody.mass = myTransform.localScale.x;
		oriSize = myTransform.localScale.x;
	}
	
	public virtual void Update () {

		
		
	}
	
	/// <summary>
	/// Spins each frame by the stored rates scaled by MainLevelScript.DeltaTime.
	/// </summary>
	public virtual void LateUpdate () {
		//Rotation egg over its own axises
		myTransform.Rotate(MainLevelScript.DeltaTime * rx,MainLevelScript.DeltaTime * ry,MainLevelScript.DeltaTime * rz);
	}
	
	/// <summary>
	/// Night wins over Intense. Night picks channels up to 0.1 and Intense up to 0.7; with neither
	/// set, a palette entry is used.
	/// </summary>
	public virtual void OnCollisionEnter (Collision other) {
		if(!LockBackground){
			if(Night){
	   			Background.guiTexture.color = new Color(Random.Range(0f,.1f),Random.Range(0f,.1f),Random.Range(0f,.1f));
			} else if(Intense){
				Background.guiTexture.color = new Color(Random.Range(0f,.7f),Random.Range(0f,.7f),Random.Range(0f,.7f));
			} else {
				// Range(0, 29) yields indexes 0 to 28, covering every palette entry.
				int colorIndex = Random.Range(0,Colors.length);
				print("Current Color "+colorIndex);
				Background.guiTexture.color = (Color)Colors[colorIndex];
			}
		}
	}
	
	public virtual void OnCollisionExit (Collision other) {
		// Each exit schedules its own Delock, so the earliest pending one clears the lock even if
		// a later exit happened.
		LockBackground = true;
		//If eggsounds are playing below 3, then play sound
		if(GameObject.FindGameObjectsWithTag("eggsound").Length < 3){
			float scalesize = oriSize/20f;
			// Pitch is far lower than the tilt egg's: oriSize 2 gives 0.2 to 0.3.
			float pitch = Random.Range(0.3f-scalesize,0.4f-scalesize);
			
			PlayThisSound(ThisSounds[Random.Range(0,ThisSoundMax)],pitch,Random.Range(0.2f,0.3f));
		}
		Invoke("Delock",0.8f);
	}
	
	public virtual void Delock () {
		LockBackground = false;
	}
	
	public virtual void StartGrow () {
		// Grow repeats every 0.01 s until it cancels itself at oriSize.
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
	    // Destroyed 0.1 s after the clip ends; the "eggsound" tag is what the fewer-than-three
	    // check counts.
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
