/*
 * Drives a spinning ball that makes sounds on contact. Start gives it a random tilt and a matching
 * spin rate, which LateUpdate applies each frame, and records its starting scale as full size and
 * as its mass. Leaving a contact plays a random clip from a capped pool of short-lived audio
 * objects. StartGrow can enlarge the ball back to the recorded size.
 */
using UnityEngine;

public class DuplicatorBallScript : MonoBehaviour 
{
	public int rx;
	public int ry;
	public int rz;	
	
	public float oriSize;
		
	public AudioClip[]	ThisSounds2;
	public int		ThisSoundMax2;
	
	private	Transform	myTransform;
	private	Renderer	myRenderer;
	private	Rigidbody	myRigidbody;
	
	/*=====================================*/

	public void Awake()
	{
		myTransform = transform;
		myRenderer 	= renderer;
		myRigidbody = rigidbody;
	}
	
	/*=====================================*/

	public void Start()
	{
		// Cached so that Random.Range below picks an index from 0 to Length - 1, because the int
		// overload excludes its upper bound.
		ThisSoundMax2 = ThisSounds2.Length;
		
		// Each value is an int from -20 to 19 and is used twice: as the starting tilt in degrees
		// and as the spin in degrees per second.
		rx = Random.Range(-20, 20);
		ry = Random.Range(-20, 20);
		rz = Random.Range(-20, 20);
		myTransform.Rotate(rx, ry, rz);

		myRigidbody.mass = myTransform.localScale.x;
		oriSize = myTransform.localScale.x;
	}

	/*=====================================*/

	public void LateUpdate()
	{
		myTransform.Rotate(MainLevelScript.DeltaTime * rx, MainLevelScript.DeltaTime * ry, MainLevelScript.DeltaTime * rz);
	}

	/*=====================================*/

	public void OnCollisionExit(Collision other)
	{
		// Counts the live sound objects tagged in PlayThisSound. Each one destroys itself after
		// its clip, so new sounds start only while fewer than five are playing.
		if ( GameObject.FindGameObjectsWithTag("duplicatorsound").Length < 5 )
		{
			float sizefactor = oriSize / 20;
			
			PlayThisSound(ThisSounds2[Random.Range(0, ThisSoundMax2)], Random.Range(0.9f, 1.1f), Random.Range(0.4f, 0.5f));
		}
	}

	/*=====================================*/

	public void StartGrow()
	{
		// Calls Grow every 0.01 s until Grow cancels itself.
		InvokeRepeating("Grow", 0.01f,0.01f);
	}

	/*=====================================*/

	public void Grow()
	{
		print("grow!");
		
		Vector3 grownScale = myTransform.localScale;
		// Below the recorded size, each tick adds 0.1 to every axis. Once the size is reached, the
		// scale is set exactly to oriSize and the repeat stops. With oriSize 1.05 starting from
		// zero, eleven ticks reach 1.1 and the next tick sets 1.05.
		if (transform.localScale.x < oriSize)
		{
		grownScale.x += 0.1f;
		grownScale.y += 0.1f;
		grownScale.z += 0.1f;
		myTransform.localScale = grownScale;
		}
		else
		{
		grownScale.x = oriSize;
		grownScale.y = oriSize;
		grownScale.z = oriSize;
		myTransform.localScale = grownScale;
		CancelInvoke("Grow");
		}
	}
	
	/*=====================================*/

	public void PlayThisSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject go = new GameObject( "duplicatorsound" );
		AudioSource source = (AudioSource) go.AddComponent(typeof(AudioSource));
		source.clip = sound;

		source.pitch = randomPitch;
		source.volume = randomVolume;
		go.tag = "duplicatorsound";
		source.priority = 70;
		
		source.Play();
		// Keeps the object 0.1 s past the clip length at pitch 1, and removing it frees its place
		// in the count in OnCollisionExit.
		Destroy(go, sound.length + 0.1f );
	}
	
	/*=====================================*/

}
