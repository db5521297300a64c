/*
 * Each frame, pulls every rigidbody within suckRange toward this object and sets a looping hum's
 * volume and pitch from distance. Bodies closer than 1 unit are pinned to the centre at z 10,
 * stopped and shrunk by 0.1 per frame. They are destroyed once x scale drops below zero. When the
 * destroyed body is the gluddle held in mainLevelScript.gluddleClone, its pickup is released and
 * sounds play. The music switches to state 4, then to 2 a second later through StiekumTochNiet,
 * and SpawnGluddle is started. Start requires an object named Launchpad carrying MainLevelScript.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class BlackHoleScript : MonoBehaviour 
{
	public MusicScript musicScript;
	public GluddleScript gluddleScript;
	public MainLevelScript mainLevelScript;
	
	Transform myTransform;
	
	public float noGoRange;
	public float suckRange;
	public float suckPower;

	public AudioClip[] thisSounds;
	public AudioClip[] GluddleSounds;

	public bool fadeOn;
	public float Timerd;
	public float prevaudiovolume;

	public void Awake (){
		myTransform = transform;
	}

	// Use this for initialization
	public void Start () 
	{
		fadeOn = false;
		GameObject Launchpad = GameObject.Find("Launchpad");
		mainLevelScript = Launchpad.GetComponent(typeof(MainLevelScript)) as MainLevelScript;
		
		// The hum starts silent and only Update raises it, when a body is being pulled.
		audio.volume = 0;
		audio.pitch = Random.Range(0.65f, 0.85f);
		audio.Play();
	}
	
	// Update is called once per frame
	public void Update () 
	{
		// Spins at 100 degrees per unit of MainLevelScript.DeltaTime.
		myTransform.Rotate(0 , 0 , MainLevelScript.DeltaTime * 100);
		Collider[] hits = Physics.OverlapSphere(myTransform.position, suckRange);


		// A body with several colliders returns one hit per collider. This list makes each body
		// get force, shrinking and sound handling only once per frame.
		List<Rigidbody> foundRigidbodies = new List<Rigidbody>();

		for(int i = 0; i < hits.Length; i++){

		 	if (hits[i].attachedRigidbody) {

				if (hits[i].attachedRigidbody != rigidbody){

					
					bool wasIn = false;
				    for (int k = 0; k < foundRigidbodies.Count; k++)
				    {
						if (hits[i].attachedRigidbody == foundRigidbodies[k])
						{
							wasIn = true;
							break;
						}
				    }
				    if (wasIn)
				    {
				    	continue;
				    }
				    
				    foundRigidbodies.Add(hits[i].attachedRigidbody);
					
					
					// The direction points from the body to the hole and is not normalised, so its
					// length equals distance.
					Vector3 direction = myTransform.position - hits[i].transform.position;
					float distance = direction.magnitude;
					
					// shake!
					if (hits[i].gameObject.tag == "gluddle"){
						// When several gluddles are in range, the last one handled decides
						// InPortal for the frame.
						if (distance < noGoRange) {
							mainLevelScript.InPortal = true;
							MainLevelScript.shakeInt = 0.03f;
							print("Shake!");
						}	
						else
						{
							mainLevelScript.InPortal = false;
						}
					}
					
					// suck
					if (distance < 1.0f)
					{
						hits[i].transform.position = new Vector3(transform.position.x, transform.position.y, 10);

						Vector3 shrunkX = hits[i].transform.localScale;
						shrunkX.x = hits[i].transform.localScale.x - 0.1f;
						hits[i].transform.localScale = shrunkX;

						Vector3 shrunkY = hits[i].transform.localScale;
						shrunkY.y = hits[i].transform.localScale.y - 0.1f;
						hits[i].transform.localScale = shrunkY;

						Vector3 shrunkZ = hits[i].transform.localScale;
						shrunkZ.z = hits[i].transform.localScale.z - 0.1f;
						hits[i].transform.localScale = shrunkZ;
						
						if (hits[i].rigidbody) 
						{
							hits[i].rigidbody.velocity = new Vector3(0, 0, 0);
						}
						
						// If it is too small and gluddle, unhook Pickup and destroy the green thing and the Pickup she was carrying.
						if (hits[i].transform.localScale.x < 0){
							if (hits[i].gameObject.tag == "gluddle"){
								// Only the gluddle held in mainLevelScript.gluddleClone triggers
								// the pickup release, music change and respawn. Any other gluddle
								// is just destroyed.
								if (mainLevelScript.gluddleClone) if (hits[i].transform == mainLevelScript.gluddleClone.transform)
								{
									gluddleScript = hits[i].GetComponent(typeof(GluddleScript)) as GluddleScript;
									if (gluddleScript.Pickup != 0){
										gluddleScript.ReleasePickup();
									}
									
									Destroy(hits[i].gameObject);
									print("Blackhole destroyed THE gluddle, so spawn!");
									
									mainLevelScript.InPortal = false;
		
									PlayThisSound (thisSounds[Random.Range(0, thisSounds.Length)], transform, 1.0f, Random.Range(0.1f, 0.2f));
									PlayThisSound (GluddleSounds[ Random.Range(0, GluddleSounds.Length) ], transform, 0.9f, Random.Range(0.1f, 0.2f));
									audio.volume = 0;
									
									MusicScript xMusicScript = Camera.main.GetComponent(typeof(MusicScript)) as MusicScript;
									// Music state 3 is left alone. Any other state is set to 4 and
									// reset to 2 one second later.
									if (xMusicScript.MusicState != 3)
									{
										xMusicScript.MusicState = 4;
										Invoke("StiekumTochNiet", 1);
									}
									
									// spawn a new gluddle
									StartCoroutine( mainLevelScript.SpawnGluddle() );

								}
								else
								{
									Destroy(hits[i].gameObject);
									audio.volume = 0;
									print("Blackhole destroyed a gluddle, so do not spawn!");
								}
							}
							else {
								// Objects tagged Pickup are never destroyed here, whatever their
								// scale.
								if (hits[i].gameObject.tag != "Pickup") Destroy(hits[i].gameObject);
								audio.volume = 0;
							}
						}
						
					}
					else
					{
						// OverlapSphere matches colliders whose shape reaches the sphere, so a
						// body's centre can still be farther than suckRange. Such bodies, and
						// every body while Gluddlevelo is 0 or less, get no pull.
						if (distance > suckRange || GluddleScript.Gluddlevelo <= 0 ) {
							audio.volume = 0;
						}
						else {
							// Because direction has length distance, the force's magnitude always
							// equals suckPower, and only its direction changes.
							hits[i].attachedRigidbody.AddForce(direction * (suckPower / distance));
							
							// attraction sound
							float attractionvolume = 0.4f - distance * 0.1f;
							if (attractionvolume < 0) {
								attractionvolume = 0;
							}
							audio.volume = attractionvolume;
							audio.pitch = attractionvolume + 0.3f;
							
						}
					}
				}
			}
		}
	}
	
	public void StiekumTochNiet(){
		MusicScript xMusicScript = Camera.main.GetComponent(typeof(MusicScript)) as MusicScript;
		xMusicScript.MusicState = 2;
	}
	
	public void PlayThisSound (AudioClip sound, Transform tf, float randomPitch, float randomVolume) {
		GameObject go = new GameObject("Temporary GameObject (Sound)");
		AudioSource source = (AudioSource) go.AddComponent(typeof(AudioSource));
		source.clip = sound;
		source.pitch = randomPitch;
		source.volume = randomVolume;
		// Parenting to tf makes the sound follow the hole and go away with it if the hole is
		// destroyed.
		go.transform.parent = tf;
		go.transform.position = tf.position;
		source.priority = 20;
		source.Play();
		Destroy(go, sound.length + 0.1f);
	}


}
