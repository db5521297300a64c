/*
 * Manages a pickup that sits spinning at its start point until a gluddle enters its trigger. On
 * pickup it drops any pickup the gluddle already carries, attaches itself to the gluddle, resizes,
 * awards scenery score, and fades in a looping sound. That sound then wobbles in volume and plays
 * a twinkle at each peak. ReleasePickup undoes the attachment, restores the stored position, size
 * and collider, and fades the loop out. PickupType 3 additionally sets ammo to 5 and swaps to a
 * second material.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PickupScript : MonoBehaviour
{
				public int PickupType;			
				public Material[] BubbleShoot;	
				public ParticleSystem ParticlePickUp;
				public ParticleSystem ParticlePickUp_clone;				
				public bool LFOplus;
				public AudioClip ThisSounds;
				public int rx;
				public int ry;
				public int rz;
				public float oriSize;
				/// <summary>
				/// World position captured in Start, so it is the resting spot ReleasePickup
				/// returns to.
				/// </summary>
				public Vector3 oriPos;
				private Transform myTransform;
				private Renderer myRenderer;
				public SphereCollider PickupCollider;
				public GameObject Launchpad;
				public MainLevelScript MainLevelScript_Clone;
	
				public void Awake ()
				{
								// Requires an object named "Launchpad" that carries a
								// MainLevelScript.
								Launchpad = GameObject.Find ("Launchpad");
								MainLevelScript_Clone = (MainLevelScript)Launchpad.GetComponent (typeof(MainLevelScript));
								myTransform = transform;
								myRenderer = renderer;
								PickupCollider = (SphereCollider)gameObject.GetComponent (typeof(SphereCollider));		
				}
	
				public void Start ()
				{
								oriPos = myTransform.position;
								ParticlePickUp_clone = (ParticleSystem)Instantiate (ParticlePickUp, oriPos, Quaternion.identity);
								// The particle clone is parented here, so it travels with the
								// pickup.
								ParticlePickUp_clone.transform.parent = transform;
				
								rx = 0;
								ry = 0;			
								// Only the z axis spins, at a rate from -20 to 19.
								rz = UnityEngine.Random.Range (-20, 20);
								myTransform.Rotate (rx, ry, rz);

	
								oriSize = myTransform.localScale.x;
						
 
				}
	
				public void LateUpdate ()
				{
								myTransform.Rotate (MainLevelScript.DeltaTime * rx, MainLevelScript.DeltaTime * ry, MainLevelScript.DeltaTime * rz);
				}
	
				public void OnTriggerEnter (Collider other)
				{
					if (other.gameObject.tag == "gluddle") {	
						GluddleScript gluddleScript = other.GetComponent (typeof(GluddleScript)) as GluddleScript;
						// Red-eyed or frozen gluddles cannot collect pickups.
						if (gluddleScript && !gluddleScript.RedEye && !gluddleScript.Freeze) {		
						// A gluddle that already holds a pickup has every child PickupScript
						// released first. This pickup is not yet a child at this point, so it is
						// not released.
						if(gluddleScript.Pickup != 0){
						foreach(Transform child in other.transform){
							PickupScript childScript = child.GetComponent(typeof(PickupScript)) as PickupScript;
							childScript.ReleasePickup();
						}
						}
						gluddleScript.Pickup = PickupType;
												
						myTransform.position = other.gameObject.transform.position;
											// Parenting makes the pickup follow the gluddle until
											// ReleasePickup clears the parent.
											myTransform.parent = other.gameObject.transform;
						
						if(PickupType == 3){
							//change material to something metalic
							MainLevelScript.Ammo = 5;
							myTransform.localScale = new Vector3 (3, 3, 3);
							myRenderer.material = BubbleShoot[1];
						}else{							
							myTransform.localScale = new Vector3 (1.75f, 1.75f, 1.75f);	
						}					

						
						// The score rises by 2 on each collection.
						MainLevelScript_Clone.RaiseSceneryScore (2);

						// The loop starts silent so FadeIn can ramp it up.
						audio.volume = 0;
						audio.Play ();
						audio.loop = true;
						FadeIn ();
						print ("Fadein Rainbow Pickup");

                        // A zero radius keeps the trigger from firing again while the pickup is
                        // carried. ReleasePickup restores it to 0.5.
                        PickupCollider.radius = 0;

				}
				}
				}
				
				public void FadeIn ()
				{
						// Each call adds 0.1 and retries after 0.1 s. From 0, one step reaches
						// 0.1, and the next call starts the LFO.
						if (audio.volume < 0.1f) {
								audio.volume = audio.volume + 0.1f;
								Invoke ("FadeIn", 0.1f);
						} else {
								InvokeRepeating ("LFO", 0.1f, 0.1f);
						}
				}

				public void FadeOut ()
				{
						// Each call lowers the volume by 0.1 every 0.1 s and cancels the LFO so it
						// cannot push the volume back up. The source stops once the volume is at
						// or below 0.01.
						if (audio.volume > 0.01f) {
								audio.volume = audio.volume - 0.1f;
								Invoke ("FadeOut", 0.1f);
								CancelInvoke("LFO");
						} else {
								audio.Stop ();
						}
				}

				public void ReleasePickup ()
				{
						myTransform.parent = null;
						myTransform.position = oriPos;
						myTransform.localScale = new Vector3 (oriSize, oriSize, oriSize);
						// The rotation resets to identity rather than to the random tilt set in
						// Start.
						myTransform.rotation = Quaternion.identity;
						PickupCollider.radius = 0.5f;
						if (PickupType == 3) {
								myRenderer.material = BubbleShoot[0];
						}
						FadeOut ();
						print ("FadeOut Rainbow Pickup");
				}
	
				public void LFO ()
				{
						// The volume rises by 0.01 per tick once it drops under 0.08 and falls
						// once it reaches 0.13. Starting at 0.1 with LFOplus false, it falls to
						// about 0.07 and then climbs to 0.13, playing one twinkle at each peak.
						if (audio.volume < 0.08f) {
								LFOplus = true;
						}
						if (LFOplus == true) {
								audio.volume = audio.volume + 0.01f;
								if (audio.volume >= 0.13f) {
										LFOplus = false;
				PlayThisSound (ThisSounds, 1.0f, UnityEngine.Random.Range (0.01f, 0.09f));										
								}
						} else {
								audio.volume = audio.volume - 0.01f;
						}
				}
	
				public void PlayThisSound (AudioClip sound, float randomPitch, float randomVolume)
				{
						// This object is untagged, so the twinkles are not counted by any tag
						// check.
						var NewSound = new GameObject ("Twinkle");
						var NewAudio = (AudioSource)NewSound.AddComponent (typeof(AudioSource));
				
						NewAudio.clip = sound;
						NewAudio.pitch = randomPitch;
						NewAudio.volume = randomVolume;
				
						NewAudio.priority = 70;
						NewAudio.Play ();
						Destroy (NewSound, sound.length + 0.1f);
				}
	
				public void Main ()
				{

				}
}
