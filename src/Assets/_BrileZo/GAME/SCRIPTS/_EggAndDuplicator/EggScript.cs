/*
 * Drives a spinning egg body. Start tilts it randomly, stores a per-second spin that LateUpdate
 * applies, and records its starting scale as full size and as its mass. Leaving a contact plays a
 * random clip, pitched lower for bigger eggs, unless three egg sounds are already playing.
 * StartGrow enlarges the egg toward the recorded size.
 */
using UnityEngine;

public class EggScript : MonoBehaviour 
{
	public AudioClip[]	ThisSounds;
	public int rx;
	public int ry;
	public int rz;	
	public float oriSize;
	public int		ThisSoundMax;
	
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
		// Cached so that the index from Random.Range below runs from 0 to Length - 1.
		ThisSoundMax = ThisSounds.Length;
		
		// Each value is an int from -20 to 19, used both as the initial tilt and as degrees per
		// second.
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
		// Sound objects tagged eggsound destroy themselves after their clip, so this caps
		// overlapping egg sounds at three.
		if ( GameObject.FindGameObjectsWithTag("eggsound").Length < 3 )
		{
			float sizefactor = oriSize / 20;
			
			// With oriSize 4, sizefactor is 0.2, so the pitch falls to 0.7 to 0.9.
			PlayThisSound(ThisSounds[Random.Range(0, ThisSoundMax)], Random.Range(0.9f - sizefactor, 1.1f - sizefactor), Random.Range(0.7f, 0.8f));
		}
	}

	/*=====================================*/

	public void StartGrow()
	{
		InvokeRepeating("Grow", 0.01f,0.01f);
	}

	/*=====================================*/

	public void Grow()
	{
		print("grow!");
		
		Vector3 grownScale = myTransform.localScale;
		// Adds 0.1 per 0.01 s tick while below oriSize, then sets the scale exactly to oriSize and
		// stops the repeat that StartGrow started.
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
		GameObject go = new GameObject( "EggSound" );
		AudioSource source = (AudioSource) go.AddComponent(typeof(AudioSource));
		source.clip = sound;

		source.pitch = randomPitch;
		source.volume = randomVolume;
		go.tag = "eggsound";
		source.priority = 70;
		
		source.Play();
		Destroy(go, sound.length + 0.1f );
	}
	
	/*=====================================*/

}
