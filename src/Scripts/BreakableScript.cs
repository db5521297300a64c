/*
 * Models an obstacle that cracks in stages. Each collision exit raises breakState, up to 3. States
 * 1 and 2 swap the material and play a crack sound, and state 2 also turns the collider into a
 * trigger. Once it is a trigger, the first object entering it whose name is not on the exclusion
 * list breaks it. That plays a break sound, may spawn a particle burst followed by dust, adds 4
 * scenery score, flattens the scale to zero and destroys the object 0.5 s later. Awake requires a
 * Launchpad object.
 */
using UnityEngine;

[System.Serializable]
public class BreakableScript : MonoBehaviour {
	
	public ParticleAnimator BreakableBurst;
	public int breakState;
	public Material[] Breakskins;
	public AudioClip[] CrackSounds;
	public AudioClip[] BreakSounds;
	public int CrackSoundslength;
	public bool Broken;
	
	public ParticleAnimator BreakableDust;
	public int rx;
	public int ry;
	public int rz;
	public float oriSize;
	public float sizefactor;
	
	Transform myTransform;
	Renderer myRenderer;
	Rigidbody myRigidbody;
	
	Vector3 dustPosition;
	
	public GameObject Launchpad;
	public MainLevelScript MainLevelScript_Clone;

	public void Awake (){

		Launchpad = GameObject.Find("Launchpad");
		MainLevelScript_Clone = Launchpad.GetComponent(typeof(MainLevelScript)) as MainLevelScript;

	}

	public void Start () {

		// Set random rotation
		
		Broken = false;
		// The clip count is cached because it is used as the exclusive upper bound for random
		// crack-sound picks.
		CrackSoundslength = CrackSounds.Length;

		myTransform = transform;
		myRenderer = renderer;	
		myRigidbody = rigidbody;
		
		oriSize = transform.localScale.x;
		// Larger breakables sound lower. Example: scale 4 gives 0.2, so crack pitch is 0.3 to 0.4
		// and break pitch 0.5 to 0.7.
		sizefactor = oriSize/20;
		
		rx = Random.Range(-20, 20);
		ry = Random.Range(-20, 20);
		rz = Random.Range(-20, 20);
		myTransform.Rotate(rx, ry, rz);
		
		// breakState can be set in the Inspector to choose the starting skin, so Breakskins needs
		// an entry at that index. A preset of 2 starts as a trigger.
		myRenderer.material = Breakskins[breakState];
		
		if (breakState == 2)
			collider.isTrigger = true;

	}

	public void LateUpdate ()
	{
		// Keeps spinning by the random rx, ry, rz angles, scaled by MainLevelScript.DeltaTime.
		myTransform.Rotate(MainLevelScript.DeltaTime * rx, MainLevelScript.DeltaTime * ry, MainLevelScript.DeltaTime * rz);
				
	}
	
	// Each hit cracks the breakable a bit further; at the second crack it becomes a trigger.
	public void OnCollisionExit ( Collision other ){
		
		// The cap keeps breakState at 3 at most.
		if (breakState < 3) {
			breakState++;
		}
		
		// State 3 has no case, so after the second crack further collisions change nothing.
		switch (breakState)
		{
			case 1:
				myRenderer.material = Breakskins[breakState];
				PlaySound (CrackSounds[Random.Range(0, CrackSoundslength)], Random.Range(0.5f - sizefactor, 0.6f - sizefactor), Random.Range(0.1f, 0.2f));
				break;
			case 2:
				myRenderer.material = Breakskins[breakState];
				collider.isTrigger = true;
				PlaySound (CrackSounds[Random.Range(0, CrackSoundslength)], Random.Range(0.5f - sizefactor, 0.6f - sizefactor), Random.Range(0.2f, 0.3f));
				break;
		}
	
	}
	
	public void OnTriggerEnter ( Collider other ){
				
		// Broken makes the break run only once, even if more objects enter before the delayed
		// destroy.
		if (Broken == false) {
		// Level fixtures and other breakables are excluded by object name, so touching them does
		// not break this one.
		if (other.gameObject.name != "BorderBox" && other.gameObject.name != "Velocitor" && other.gameObject.name != "Portal_Blue" && other.gameObject.name != "Portal_Orange" && other.gameObject.name != "Velocipool" && other.gameObject.name != "BlackHole" && other.gameObject.name != "Breakable" && other.gameObject.name != "Relauncher" && other.gameObject.name != "Velocistrope") {
			
			// First set limit
			if (GameObject.FindGameObjectsWithTag("breaksound").Length < 3)
				PlaySound (BreakSounds[0], Random.Range(0.7f - sizefactor, 0.9f - sizefactor), Random.Range(0.1f, 0.3f));
			

			// first do we need to spawn particlebursts if graphics is not on highest?
			var xQualityLevel = QualitySettings.GetQualityLevel();
			bool xBurst = false;
			
			// At quality level above 2 a burst always spawns. Otherwise one spawns only when fewer
			// than two particleburst-tagged objects exist.
			if (xQualityLevel > 2) xBurst = true;
			else if (GameObject.FindGameObjectsWithTag("particleburst").Length < 2 ) xBurst = true;
			
			if (xBurst){
		
			// Particleburst
			Vector3 burstPosition = new Vector3(myTransform.position.x, myTransform.position.y, 10);
			ParticleAnimator BreakBurst = Instantiate(BreakableBurst, burstPosition, Quaternion.identity) as ParticleAnimator;
			// Invoke cannot pass arguments, so the position is stored for PartDust, which runs
			// 0.14 s later.
			dustPosition = burstPosition;
			Invoke("PartDust", 0.14f);
			
			}
			
			// Score
			MainLevelScript_Clone.RaiseSceneryScore(4);
			
			// Zero scale hides the object at once, while it stays alive for another 0.5 s before
			// Deletemelater.
			Vector3 flatX = myTransform.localScale;
			flatX.x = 0;
			myTransform.localScale = flatX;
			Vector3 flatY = myTransform.localScale;
			flatY.y = 0;
			myTransform.localScale = flatY;
			Vector3 flatZ = myTransform.localScale;
			flatZ.z = 0;
			myTransform.localScale = flatZ;
			
		
			// geven deze delay in verband met breakspeed camera!
			Invoke("Deletemelater", 0.5f);
			
			Broken = true;
			MainLevelScript.BreakingBackThislevel++;
			
		}
		}
	}
	
	public void PartDust(){
		ParticleAnimator DustBurst = Instantiate(BreakableDust, dustPosition, Quaternion.identity) as ParticleAnimator;
	}
	
	public void PlaySound (AudioClip sound, float randomPitch, float randomVolume) {
		GameObject go = new GameObject("Temporary GameObject (Sound)");
		AudioSource source = (AudioSource) go.AddComponent(typeof(AudioSource));
		source.clip = sound;
		source.pitch = randomPitch;
		source.volume = randomVolume;
		go.tag = "breaksound";
		source.priority = 40;
		source.Play();
		// Lower pitch plays longer, so the lifetime is divided by pitch. Example: a 1 s clip at
		// pitch 0.5 keeps the object for 2.1 s.
		Destroy(go, sound.length / randomPitch + 0.1f);
	}
	
	public void Deletemelater(){
		Destroy(gameObject);
	}
	
	
}
