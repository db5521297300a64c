/*
 * Handles a breakable object that spins in place until something enters its trigger. Contact with
 * anything other than BorderBox or Velocitor plays a break sound and spawns the burst and ball
 * prefabs at its position. It then hides itself, adds six to the level's scenery score and
 * destroys itself a second later. Awake finds the level script through the object named Launchpad,
 * so that object must exist in the scene.
 */
using UnityEngine;

public class DuplicatorOiScript : MonoBehaviour 
{
	public GameObject 	 	DuplicatorBurst;
	public GameObject 	 	DuplicatorBall;
	public int  breakState;
	public Material[]  Breakskins;

	public AudioClip[]	CrackSounds;
	public AudioClip[]	BreakSounds;
	public int		CrackSoundslength;
	
	public int rx;
	public int ry;
	public int rz;	
	public float oriSize;
	public float sizefactor;

	private	Transform	myTransform;
	private	Renderer	myRenderer;
	private	Rigidbody	myRigidbody;
	private	Vector3		SpLoc;
	
	public GameObject		Launchpad;
	public MainLevelScript	MainLevelScript_Clone;
		
	/*=====================================*/
	
	public void Awake()
	{
		Launchpad = GameObject.Find("Launchpad");
		MainLevelScript_Clone = (MainLevelScript) Launchpad.GetComponent(typeof(MainLevelScript));
	}
	
	/*=====================================*/

	public void Start()
	{
		CrackSoundslength = CrackSounds.Length;
		
		myTransform = transform;
		myRenderer 	= renderer;
		myRigidbody = rigidbody;
		
		oriSize = transform.localScale.x;
		// Larger objects get a lower break pitch: oriSize 2 gives 0.1, so the pitch range becomes
		// 0.6 to 0.8.
		sizefactor = oriSize / 20;

		// Each value is an int from -20 to 19, used as the starting tilt and again as the spin in
		// degrees per second.
		rx = Random.Range(-20, 20);
		ry = Random.Range(-20, 20);
		rz = Random.Range(-20, 20);
		myTransform.Rotate(rx, ry, rz);		
	}

	/*=====================================*/

	public void LateUpdate()
	{
		myTransform.Rotate(MainLevelScript.DeltaTime * rx, MainLevelScript.DeltaTime * ry, MainLevelScript.DeltaTime * rz);
	}
	
	/*=====================================*/
	
	public void OnTriggerEnter(Collider other) 
	{
		if ( other.gameObject.name != "BorderBox" && other.gameObject.name != "Velocitor")
		{
			PlaySound(BreakSounds[0], Random.Range(0.7f - sizefactor, 0.9f - sizefactor), Random.Range(0.1f, 0.3f) );
	
			// The spawned objects keep this object's x and y but always sit at z = 10.
			Vector3 correctspawncoord = new Vector3(transform.position.x, transform.position.y, 10);
			
			GameObject SpawnBurst	= (GameObject)Instantiate (DuplicatorBurst, correctspawncoord ,Quaternion.identity);
			GameObject SpawnBall	= (GameObject)Instantiate (DuplicatorBall, correctspawncoord ,Quaternion.identity);

			SpLoc = correctspawncoord;

			// Moving the object far away and shrinking it to zero hides it during the one-second
			// wait before Deletemelater removes it.
			myTransform.transform.position = new Vector3(-100 , -100, -100);
			
			Vector3 hiddenScale = myTransform.localScale;
			hiddenScale.x = 0;
			hiddenScale.y = 0;
			hiddenScale.z = 0;
			myTransform.localScale = hiddenScale;
			
			MainLevelScript_Clone.RaiseSceneryScore(6);
			
			Invoke("Deletemelater", 1);
		}
	}

	/*=====================================*/

	public void PlaySound(AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject go = new GameObject( "Temporary GameObject (Sound)" );
		AudioSource source = (AudioSource) go.AddComponent(typeof(AudioSource));
		source.clip = sound;

		source.pitch = randomPitch;
		source.volume = randomVolume;
		source.priority = 40;
		
		source.Play();
		// Playback lasts the clip length divided by the pitch, so a 1 s clip at pitch 0.5 runs for
		// 2 s. The object is kept 0.1 s past that.
		Destroy(go, sound.length / randomPitch + 0.1f );
	}
	
	/*=====================================*/

	public void Deletemelater()
	{
		CancelInvoke("TurnAround");
		Destroy(gameObject);
	}

}
