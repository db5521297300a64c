/*
 * Grows a physics ball from its spawn scale up to a random size, then lets it spawn a tiny ball
 * each time a gluddle-tagged object stops touching it, at most once every three seconds. Start
 * begins repeating Grow. When Grow reaches the target size it stops itself and sets Split.
 * OnCollisionExit clears Split on each spawn, and AllowSplit restores it. LateUpdate pins z, and
 * above speed 16 it starts Shrink, which repeats until the object is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class BirthBallScript : MonoBehaviour {
	
	public int rx;
	public int ry;
	public int rz;
	public float oriSize;
	public Vector3 oriPos;
	public GameObject BirthBall;
	public GameObject BirthBall_clone;

	public GluddleScript GluddleScript_clone;
	public bool Split;
	
	Transform myTransform;
	Renderer myRenderer;
	Rigidbody myRigidbody;
	
	public AudioClip ThisSound;
	public AudioClip FlrrrtSound;
	
	// Use this for initialization
	public void Awake () {
		
		myTransform = transform;
		myRenderer = renderer;	
		myRigidbody = rigidbody;
		
	}
	
	public void Start () {
		
		// Set random rotation
		rx = Random.Range(-20, 20);
		ry = Random.Range(-20, 20);
		rz = Random.Range(-20, 20);
		myTransform.Rotate(rx, ry, rz);
		
		// Set random size
		oriSize = Random.Range(2.0f, 4.0f);
		oriPos = transform.position;
		
		myRigidbody.mass = oriSize;
		
		Split = false;
		
		// Grow adds 0.05 per axis on each call. A ball spawned at 0.01 with target 3.0 reaches
		// 3.01 on call 60 and is snapped back to 3.0 on call 61.
		InvokeRepeating("Grow", 0.01f, 0.01f);
		
	}
	
	// Keep the ball on a fixed z and shrink it away when it moves too fast
	public void LateUpdate () { 
	
		// Keep z fixed
		var fixedZ = 10;
		Vector3 position = myTransform.position;
		position.z = fixedZ;
		myTransform.position = position;
	
	
		// The IsInvoking check stops StartShrink from stacking another repeating Shrink and
		// replaying its sound on every fast frame.
		if (myTransform.rigidbody.velocity.magnitude > 16 && !IsInvoking("Shrink"))
		{
			StartShrink();
		}
		
	}
	
	// Spawn a new ball when a gluddle leaves the collision, if splitting is allowed.
	public void OnCollisionExit ( Collision other ){
		
		if(other.gameObject.tag == "gluddle" && Split == true) {
			
			// Only gluddles whose Freeze is not true cause a spawn.
			GluddleScript_clone = other.gameObject.GetComponent(typeof(GluddleScript)) as GluddleScript;
			if(GluddleScript_clone.Freeze != true) {
			
				PlayThisSound(ThisSound, Random.Range(0.7f, 1.0f), Random.Range(0.05f, 0.1f));
			
				Vector3 offset = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f));
			
				BirthBall_clone = Instantiate(BirthBall, myTransform.position + offset, Quaternion.identity) as GameObject;
				// The new ball starts almost invisible, at scale 0.01.
				BirthBall_clone.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			
				// Do not allow new spawn until 3 seconds later
				Split = false;
				Invoke("AllowSplit", 3.0f);

			}
		}
	}
	
	public void AllowSplit(){
		
		Split = true;
		
	}

	public void Grow () {
		
		print ("grow!");
		
		// Only x is compared, because all three axes change by the same step and stay equal when
		// they start equal.
		if(transform.localScale.x < oriSize)
		{
			
			Vector3 grownX = myTransform.localScale;
			grownX.x = myTransform.localScale.x + 0.05f;
			myTransform.localScale = grownX;

			Vector3 grownY = myTransform.localScale;
			grownY.y = myTransform.localScale.y + 0.05f;
			myTransform.localScale = grownY;

			Vector3 grownZ = myTransform.localScale;
			grownZ.z = myTransform.localScale.z + 0.05f;
			myTransform.localScale = grownZ;

		}
		else 
		{
			
			// Snapping each axis to oriSize removes the overshoot of up to 0.05 left by the last
			// growth step.
			Vector3 fullX = myTransform.localScale;
			fullX.x = oriSize;
			myTransform.localScale = fullX;

			Vector3 fullY = myTransform.localScale;
			fullY.y = oriSize;
			myTransform.localScale = fullY;

			Vector3 fullZ = myTransform.localScale;
			fullZ.z = oriSize;
			myTransform.localScale = fullZ;
			
			CancelInvoke("Grow");
			
			// This is the first point where Split becomes true, so a ball cannot spawn anything
			// while it is still growing.
			Split = true;
			
		}
		
	}
	
	public void Shrink () {
		
		print ("shrink!");
		
		// Each call removes 0.1 per axis, so a ball of size 3.0 needs roughly thirty calls before
		// it falls to 0.1 or below and is destroyed.
		if(transform.localScale.x > 0.1f)
		{
			
			Vector3 shrunkX = myTransform.localScale;
			shrunkX.x = myTransform.localScale.x - 0.1f;
			myTransform.localScale = shrunkX;

			Vector3 shrunkY = myTransform.localScale;
			shrunkY.y = myTransform.localScale.y - 0.1f;
			myTransform.localScale = shrunkY;

			Vector3 shrunkZ = myTransform.localScale;
			shrunkZ.z = myTransform.localScale.z - 0.1f;
			myTransform.localScale = shrunkZ;
			
		}
		else 
		{
							
			// Destroy takes effect at the end of the frame, so the CancelInvoke on the next line
			// still runs.
			Destroy(gameObject);
			CancelInvoke("Shrink");
			
		}
		
	}
	
	public void StartShrink () {
		
		PlayThisSound(FlrrrtSound, Random.Range(0.7f, 1.0f), Random.Range(0.05f, 0.1f));
		
		InvokeRepeating("Shrink", 0.01f, 0.01f);
	}
	
	// SFX
	public void PlayThisSound (AudioClip sound, float randomPitch, float randomVolume) {
		// A separate temporary object plays the sound, so playback is independent of the ball's
		// own components.
		GameObject go = new GameObject("BirthballSound");
		AudioSource source = (AudioSource) go.AddComponent(typeof(AudioSource));
		source.clip = sound;
		source.pitch = randomPitch;
		source.volume = randomVolume;
		source.priority = 200;
		source.Play();
		// The sound object is removed 0.1 s after the clip's length.
		Destroy(go, sound.length + 0.1f);
	}
	
}
