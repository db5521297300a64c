/*
 * Handles the red counterpart of the blue magnet: each frame after physics it pulls rigidbodies
 * tagged "magnetred" toward itself and repels those tagged "magnetblue". Start sets a random spin,
 * the force constants, a mass equal to the x scale, and the reference size that Grow and the lit
 * test use. Hard collisions play one short sound, but only while no object tagged "magnetsound"
 * exists anywhere, which the blue magnets check as well. The skin toggles between two materials
 * depending on whether a red neighbour is close.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class MagnetRedScript : MonoBehaviour
{
	// Public Variables
	public AudioClip[] ThisSounds;
	public int ThisSoundMax;
	/// <summary>
	/// Spin rates per axis, from -20 to 19 inclusive.
	/// </summary>
	public int rx;
	public int ry;
	public int rz;
	public float oriSize;
	public float noGoRange;
	public float suckRange;
	public float suckPower;
	public float pushPower;
	/// <summary>
	/// Index 0 is the idle skin and index 1 the lit skin shown near another red magnet.
	/// </summary>
	public Material[] magnetskins;
	public bool magnetOn;
	
	// My Variables
	private Transform myTransform;
	private Renderer myRenderer;
	private Rigidbody myRigidbody;	
	
	public void Awake ()
	{
		myTransform = transform;
		myRenderer = renderer;
		myRigidbody = rigidbody;		
	}
				
	public void Start ()
	{
		ThisSoundMax = ThisSounds.Length;
		rx = UnityEngine.Random.Range(-20, 20);
		ry = UnityEngine.Random.Range(-20, 20);
		rz = UnityEngine.Random.Range(-20, 20);
		transform.Rotate(rx, ry, rz);
	
		noGoRange = 2.0f;
		suckRange = 2.0f;
		suckPower = 5.0f;
		pushPower = 7.0f;	
		magnetOn = false;
		
		// A larger ball gets proportionally more mass. oriSize records the starting x scale for
		// Grow and for the lit test.
		myRigidbody.mass = myTransform.localScale.x;
		oriSize = myTransform.localScale.x;
	}
	
	public void OnCollisionEnter (Collision other) { 
		// Slow contacts under 1 unit of relative speed, and contacts with "Gluddle(Clone)", stay
		// silent.
		if (other.relativeVelocity.magnitude >= 1.0f && other.gameObject.name != "Gluddle(Clone)") {
			// The shared tag check limits magnet sounds to one at a time. ThisSounds needs at
			// least one clip.
			if (GameObject.FindGameObjectsWithTag("magnetsound").Length < 1) {
				PlayThisSound(ThisSounds[UnityEngine.Random.Range(0, ThisSoundMax)], 1.0f, UnityEngine.Random.Range(0.1f, 0.15f));
			}
		}				
	}

	public void LateUpdate() {	
		myTransform.Rotate(MainLevelScript.DeltaTime*rx, MainLevelScript.DeltaTime*ry, MainLevelScript.DeltaTime*rz);
		
		// Every collider in suckRange is visited, but each rigidbody is handled once, and this
		// ball's own body never is.
		Collider[] colliders = Physics.OverlapSphere(myTransform.position, suckRange);
		List<Rigidbody> otherRigidbodies = new List<Rigidbody>();
		
		for (int n=0; n < colliders.Length; n ++) {
			if (colliders[n].attachedRigidbody && colliders[n].attachedRigidbody != this.rigidbody){
				bool isDuplicate = false;
				
				for(int i=0; i<otherRigidbodies.Count; i++){
					if (colliders[n].attachedRigidbody == otherRigidbodies[i]){
						isDuplicate = true;
						break;
					}
				}
				
				if(isDuplicate){
					continue;
				}
				
				otherRigidbodies.Add(colliders[n].attachedRigidbody);
				
				// Red on Red -->Attract
				if (colliders[n].tag == "magnetred"){			
						// The pull has magnitude suckPower whatever the distance, because the
						// displacement is divided by its own length: at 0.8 away, the force is 0.8
						// × 5/0.8 = 5.
						Vector3 displacementToForceSource = this.transform.position - colliders[n].transform.position;
						float distance= displacementToForceSource.magnitude;				
						// Apply a force to the other object.
						colliders[n].attachedRigidbody.AddForce(displacementToForceSource*(suckPower/distance));
						
						// The skin goes lit at or inside oriSize + 0.2 and back to idle beyond it.
						// It is reassigned only on a change, and the last red neighbour in the
						// list decides.
						if(distance > oriSize + 0.2f){
							if(magnetOn){
								myRenderer.material = magnetskins[0];
								magnetOn = false;							
							}							
						}else{
							if(!magnetOn){
								myRenderer.material = magnetskins[1];
								magnetOn = true;
							}
						}
				} else if (colliders[n].tag == "magnetblue"){
				
						// Blue on Red -->Repel
						Vector3 displacementToForceSource = (this.transform.position - colliders[n].transform.position)*-1;
						// The reversed vector pushes the blue object away with force pushPower.
						float distance = displacementToForceSource.magnitude;
						// Apply a force to the other object.
						colliders[n].attachedRigidbody.AddForce(displacementToForceSource*(pushPower/distance));					

				}
			}
		}
	}
	
	public void PlayThisSound(AudioClip sound, float randomPitch, float randomVolume)
	{
	    var NewSound=new GameObject("MagnetSound");
	    var NewAudio=(AudioSource) NewSound.AddComponent(typeof (AudioSource));
	    
	    NewAudio.clip=sound;
	    NewAudio.pitch=randomPitch;
	    NewAudio.volume=randomVolume;
	 
		NewSound.tag="magnetsound";
		// Unity ranks 0 as highest, so priority 70 is favoured over the blue magnet's 150.
		NewAudio.priority=70;	
	    
	    NewAudio.Play();
	    // The temporary object lasts 0.1 s past the clip, and its tag holds off further magnet
	    // sounds until then.
	    Destroy(NewSound,sound.length+0.1f);
	}
	
		
	public void StartGrow ()
			{
					// Starts a 0.01 s repeat of Grow that ends once oriSize is reached.
					InvokeRepeating ("Grow", 0.01f, 0.01f);
			}
	
	public void Grow ()
	{
		// Each step adds 0.1 per axis. When x reaches or passes oriSize, all axes snap to oriSize
		// and the repeat is cancelled, so x can overshoot by under 0.1 for one tick.
		if (transform.localScale.x < oriSize) {
				myTransform.localScale = new Vector3(myTransform.localScale.x + 0.1f, myTransform.localScale.y, myTransform.localScale.z);
				myTransform.localScale = new Vector3(myTransform.localScale.x, myTransform.localScale.y + 0.1f, myTransform.localScale.z);
				myTransform.localScale = new Vector3(myTransform.localScale.x, myTransform.localScale.y, myTransform.localScale.z + 0.1f);	
			
		} else {
				myTransform.localScale = new Vector3(oriSize, myTransform.localScale.y, myTransform.localScale.z);
				myTransform.localScale = new Vector3(myTransform.localScale.x, oriSize, myTransform.localScale.z);
				myTransform.localScale = new Vector3(myTransform.localScale.x, myTransform.localScale.y, oriSize);
			
				CancelInvoke ("Grow");
		}
	}		
	
	public void Main ()
	{
		
	}
}
