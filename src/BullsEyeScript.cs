/*
 * Controls one hazard object, a "bull", as a Unity component. Each frame it patrols between two
 * waypoints, watches the level's current gluddle, and charges when the gluddle comes within range.
 * A charge runs as a chain of timed Invoke calls: suction particles, a shake with a tension sound,
 * then a SnapShot aligned to the music. A successful snapshot freezes the gluddle as a trophy and
 * spawns a replacement. Collisions with certain objects, or bullets, switch state from 1 to 2.
 * That burns the bull, releases its trophies, and after a delay or a second impact bursts and
 * destroys it.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityScript.Lang;

[System.Serializable]
public class BullsEyeScript : MonoBehaviour
{
	/// <summary>
	/// Burst particle prefab spawned when the bull explodes, whether on a second impact, a second
	/// bullet, or the delayed Destroymenow.
	/// </summary>
	public ParticleAnimator bullburst;
	/// <summary>
	/// 1 while the bull is active and able to charge; 2 once it has been hit and is burning.
	/// Several methods only act in state 1, and the explode branches only act in state 2.
	/// </summary>
	public int state;
	public int followstate;
	/// <summary>
	/// Skin materials indexed directly: 0 is the resting skin, 5, 6 and 7 are the blink frames, and
	/// 8 is the negative skin. BullInit and BullExit pick from 1 up to the last index.
	/// </summary>
	public Material[] bullskins;
	public AudioClip[] BullSounds;
	public bool bullsoundalreadyplaying;
	public AudioClip[] GluddleRedEyeSounds;
	/// <summary>
	/// Delay between blink frames, set to 0.08 s in Start.
	/// </summary>
	public float BlinkSpeed;
	public bool LookAtPlayer;
	/// <summary>
	/// Spawn scale on x, read in Start. It picks the suction and sound variants (at least 7, at
	/// least 5, smaller), widens range, and is the target scale for Grow.
	/// </summary>
	public float oriSize;
	/// <summary>
	/// Spawn position; BullShake jitters around it and the suction particles first aim at it.
	/// </summary>
	public Vector3 oriPos;
	/// <summary>
	/// Distance to the gluddle, refreshed every 0.35 s by DistCheck, so it can lag the true
	/// distance by that much.
	/// </summary>
	public float ldist;
	public GameObject FoundTension;
	/// <summary>
	/// True from the moment StartCharge is called until ChargeReset (or the idle cleanup in Update)
	/// clears it. This keeps one detection from starting several charges.
	/// </summary>
	public bool charge;
	public AudioClip[] ChargeSounds;
	public AudioClip[] ControlSounds;
	public AudioClip[] BullCynism;
	public AudioClip[] SnapshotSounds;
	public AudioClip SnapShotPreSoundfile;
	public Transform target;
	/// <summary>
	/// Gate for Lookoverthere scheduling: true while one is pending, cleared by ResetWaiting.
	/// </summary>
	public bool waiting;
	public float tx;
	public float ty;
	public float tz;
	public int initcount;
	/// <summary>
	/// Set after the idle cleanup in Update has run once, so the cleanup is not repeated every
	/// frame while no gluddle is chased.
	/// </summary>
	public bool doNothingCapture;
	/// <summary>
	/// Array lengths are cached in Start and used as exclusive upper bounds for Random.Range index
	/// picks.
	/// </summary>
	public int Chargesoundslength;
	public bool LookatPlayer;
	public GameObject Launchpad2;
	public Rigidbody GluddleCloontje;
	public MainLevelScript MainLevelScript_Clone;
	public GluddleScript gluddleScript;
	public MusicScript musicScript;
	public int thislevel;
	public ParticleAnimator Flash;
	public AudioSource BullDestroy;
	/// <summary>
	/// Set 0.5 s after the first hit. A collision only explodes the bull when this is true, so the
	/// impact that caused the hit cannot also explode it.
	/// </summary>
	public bool AllowExplode;
	public ParticleAnimator BurningBull;
	public ParticleAnimator BurningBull_clone;
	public int Halfrate;
	/// <summary>
	/// Toggled by Update so that the main body of Update runs only on every second frame.
	/// </summary>
	public int Halfrate2;
	public ParticleAnimator Bullsuck;
	public ParticleAnimator Bullsuck2;
	public ParticleAnimator Bullsuck3;
	public ParticleAnimator Bullsuck4;
	public ParticleAnimator Bullsuck_clone;
	public ParticleAttractor_Script ParticleAttractor_Script_Clone;
	public bool excitesoundflag;
	/// <summary>
	/// Set on the first hit. After that, detection stops and StartCharge no longer schedules a
	/// snapshot.
	/// </summary>
	public bool BullsIsHit;
	/// <summary>
	/// Set when the explosion effects have been spawned. It blocks any further collision or bullet
	/// from spawning them again.
	/// </summary>
	public bool BullParticles;
	public int SnapshotSoundsLength;
	public int Bullskinlength;
	public int Controlsoundlength;
	public int Gluddleredeyelength;
	public int BullSoundslength;
	public int BullCynismlength;
	/// <summary>
	/// Patrol end points computed in Awake; Update ping-pongs between them.
	/// </summary>
	private Vector3 pointB;
	private Vector3 pointA;
	public bool Waypoint = true;
	public float speed = 0.2f;
	public float horizontalDist;
	public float verticalDist;
	public float range;
	public float flashwait;
	public float rangeMod;
	public float flashMod;
	public bool InRange;
	public bool ThereArePortals;
	/// <summary>
	/// Prefab for the line drawn from the bull to a frozen gluddle. It is parented to the bull, so
	/// the hit handlers remove it along with the other children.
	/// </summary>
	public LineRenderer FreezeLine;
	/// <summary>
	/// Gluddles this bull has frozen by snapshot. Each one gets UnRedEye when the bull is hit.
	/// </summary>
	public ArrayList TrophyList;
	public bool ThisBullHasTrophies;
	private Transform myTransform;
	private Renderer myRenderer;
	private Rigidbody myRigidbody;
	public backgroundcamscript backgroundScript;
	public GameObject Background;
	
	/// <summary>
	/// Needs Awake to have run first, because the level and camera lookups here and in Awake must
	/// succeed before Update uses them. It caches components and snapshots the spawn size and
	/// position. It derives the timing and range values, then creates the suction particle effect
	/// at the bull.
	/// </summary>
	public virtual void Start()
	{
		this.bullsoundalreadyplaying = false;
		this.AllowExplode = false;
		this.myTransform = this.transform;
		this.myRenderer = this.renderer;
		this.myRigidbody = this.rigidbody;
		this.waiting = true;
		// Idle looking starts 0.5 s in, and distance polling starts at 1.5 s. Until that first
		// poll, ldist keeps its serialized value.
		this.Invoke("ResetWaiting", 0.5f);
		this.Invoke("DistCheck", 1.5f);
		this.initcount = 0;
		this.BlinkSpeed = 0.08f;
		this.excitesoundflag = false;
		if (GameObject.Find("Portal_Orange") != null)
		{
			this.ThereArePortals = true;
		}
		this.Chargesoundslength = this.ChargeSounds.Length;
		this.Bullskinlength = this.bullskins.Length;
		this.SnapshotSoundsLength = this.SnapshotSounds.Length;
		this.Controlsoundlength = this.ControlSounds.Length;
		this.Gluddleredeyelength = this.GluddleRedEyeSounds.Length;
		this.BullSoundslength = this.BullSounds.Length;
		this.BullCynismlength = this.BullCynism.Length;
		this.oriSize = this.transform.localScale.x;
		this.oriPos = this.transform.position;
		// Clamps flashMod to at least -2, so flashwait is never negative. With the default
		// flashMod of 0, flashwait is 2 s from detection to WaitForSnapShot.
		if (!(this.flashMod >= -2))
		{
			this.flashMod = -2;
		}
		this.flashwait = 2 + this.flashMod;
		// Clamps rangeMod so range cannot drop below zero. Example: oriSize 4 and rangeMod 0 give
		// range 6 + 2 + 0 = 8 units.
		if (!(this.rangeMod >= (6 + (this.oriSize / 2)) * -1))
		{
			this.rangeMod = (6 + (this.oriSize / 2)) * -1;
		}
		this.range = 6 + (this.oriSize / 2) + this.rangeMod;
		this.Launchpad2 = GameObject.Find("Launchpad");
		this.MainLevelScript_Clone = (MainLevelScript)this.Launchpad2.GetComponent(typeof(MainLevelScript));
		this.thislevel = this.MainLevelScript_Clone.thislevel;
		this.musicScript = (MusicScript)Camera.main.GetComponent(typeof(MusicScript));
		this.charge = false;
		this.doNothingCapture = false;
		Vector3 suckPosition = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
		// Larger bulls get a larger suction effect: scale 7 or more uses Bullsuck4, 5 or more uses
		// Bullsuck3, anything smaller uses Bullsuck.
		if (this.oriSize >= 7)
		{
			this.Bullsuck_clone = (ParticleAnimator)UnityEngine.Object.Instantiate(this.Bullsuck4, suckPosition, Quaternion.identity);
		}
		else
		{
			if (this.oriSize >= 5)
			{
				this.Bullsuck_clone = (ParticleAnimator)UnityEngine.Object.Instantiate(this.Bullsuck3, suckPosition, Quaternion.identity);
			}
			else
			{
				this.Bullsuck_clone = (ParticleAnimator)UnityEngine.Object.Instantiate(this.Bullsuck, suckPosition, Quaternion.identity);
			}
		}
		this.ParticleAttractor_Script_Clone = (ParticleAttractor_Script)this.Bullsuck_clone.GetComponent(typeof(ParticleAttractor_Script));
		// The attractor pulls the suction particles toward this bull. Emission starts off and is
		// switched on only by StartCharge.
		this.ParticleAttractor_Script_Clone.target = this.gameObject;
		this.ParticleAttractor_Script_Clone.targetpos = this.oriPos;
		this.Bullsuck_clone.particleEmitter.emit = false;
		this.BullsIsHit = false;
		this.TrophyList = new ArrayList();
	}
	
	/// <summary>
	/// Runs before Start. It finds the background camera script and sets both states to 1. When
	/// Waypoint is on, it fixes the two patrol points at z = 10, mirrored around the spawn position
	/// by horizontalDist and verticalDist.
	/// </summary>
	public virtual void Awake()
	{
		this.myTransform = this.transform;
		this.Background = GameObject.Find("Background");
		this.backgroundScript = (backgroundcamscript)this.Background.GetComponent(typeof(backgroundcamscript));
		this.state = 1;
		this.followstate = 1;
		if (this.Waypoint)
		{
			this.pointA = new Vector3(myTransform.position.x + this.horizontalDist, myTransform.position.y + this.verticalDist, 10);
			this.pointB = new Vector3(myTransform.position.x - this.horizontalDist, myTransform.position.y - this.verticalDist, 10);
		}
	}
	
	/// <summary>
	/// Reopens the gate that lets Update schedule the next Lookoverthere.
	/// </summary>
	public virtual void ResetWaiting()
	{
		this.waiting = false;
	}

	/// <summary>
	/// Does its work every second frame. In state 1 it decides between chasing and idling, and
	/// moves the bull along its patrol. It turns the bull toward the target or toward a random idle
	/// point, and keeps the burning effect attached to the bull.
	/// </summary>
	public virtual void Update()
	{
		bool isTrue = true;
		// Example: Halfrate2 goes 0 to 1 on one frame, and on the next frame the body runs and
		// resets it to 0.
		if (this.Halfrate2 == 1)
		{
			this.Halfrate2 = 0;
			if (this.state == 1)
			{
				// Chasing needs a live gluddle, a level state other than 1, and a bull that has
				// not been hit.
				if (this.MainLevelScript_Clone.gluddleClone && this.MainLevelScript_Clone.state != 1 && !(this.BullsIsHit))
				{
					if (this.doNothingCapture)
					{
						this.doNothingCapture = false;
					}
					// Only the first frame in range calls StartCharge. Later frames just refresh
					// the target until ChargeReset clears charge.
					if (this.ldist < this.range)
					{
						this.target = this.MainLevelScript_Clone.gluddleClone.transform;
						this.GluddleCloontje = this.MainLevelScript_Clone.gluddleClone;
						if (!this.charge)
						{
							this.InRange = true;
							this.charge = true;
							this.StartCharge();
						}
					}
					else
					{
						if (this.InRange)
						{
							this.InRange = false;
						}
					}
				}
				else
				{
					// The idle cleanup runs once per idle stretch. It cancels every pending step
					// of a charge, stops the suction and shake, and gives back this bull's count
					// in the level's InBullRange without going below zero.
					if (!this.doNothingCapture)
					{
						this.charge = false;
						this.target = null;
						this.StopBullShake();
						this.Bullsuck_clone.particleEmitter.emit = false;
						this.ParticleAttractor_Script_Clone.DieParticlesDie();
						this.CancelInvoke("WaitForSnapShot");
						this.CancelInvoke("SnapShotPreSound");
						this.CancelInvoke("StartBullShake");
						if (this.MainLevelScript_Clone.InBullRange > 0)
						{
							this.MainLevelScript_Clone.InBullRange = this.MainLevelScript_Clone.InBullRange - 1;
						}
						this.doNothingCapture = true;
					}
				}
				if (this.Waypoint)
				{
					// PingPong sweeps 0 to 1 and back on the music clock. Example: with speed 0.2,
					// Timetime 2.5 gives 0.5, the midpoint, and Timetime 5 gives 1, which is
					// pointB.
					float lerpValue = Mathf.PingPong(MusicScript.Timetime * this.speed, 1);
					this.myTransform.position = Vector3.Lerp(this.pointA, this.pointB, lerpValue);
					// While suction is emitting, the particles must follow the moving bull rather
					// than the spawn point.
					if (this.Bullsuck_clone.particleEmitter.emit == isTrue)
					{
						this.ParticleAttractor_Script_Clone.targetpos = this.myTransform.position;
					}
				}
				if (this.target)
				{
					Quaternion targetRotation = Quaternion.LookRotation(this.target.position - this.myTransform.position);
					// Turns toward the gluddle three times faster than the idle turn below.
					this.myTransform.rotation = Quaternion.Slerp(this.myTransform.rotation, targetRotation, MainLevelScript.DeltaTime * 6);
				}
				else
				{
					// The idle look point is the bull's position offset by tx and ty, and 3 units
					// toward negative z. Lookoverthere picks new offsets.
					Quaternion lookRotation = Quaternion.LookRotation(new Vector3(this.myTransform.position.x + this.tx, this.myTransform.position.y + this.ty, this.myTransform.position.z - 3) - myTransform.position);
					this.myTransform.rotation = Quaternion.Slerp(this.myTransform.rotation, lookRotation, MainLevelScript.DeltaTime * 2);
					if (!this.waiting)
					{
						this.waiting = true;
						if (this.ThisBullHasTrophies)
						{
							// A bull holding trophies glances around on the beat. Others wait for
							// the next music event. Waits longer than 3 s are replaced by a fixed
							// 0.57 s or 2.25 s.
							float waitTime = MusicScript.BeatTime - MusicScript.Timetime + 0.05f;
							if (!(waitTime <= 3))
							{
								waitTime = 0.57f;
							}
							MonoBehaviour.print("Waittime" + waitTime);
							this.Invoke("Lookoverthere", waitTime);
						}
						else
						{
							float waitTime = MusicScript.MusicEventTime - MusicScript.Timetime + 0.1f;
							if (!(waitTime <= 3))
							{
								waitTime = 2.25f;
							}
							this.Invoke("Lookoverthere", waitTime);
						}
					}
					this.Halfrate++;
				}
			}
			// Keeps the burning effect on the bull while it falls after a hit.
			if (this.BurningBull_clone)
			{
				this.BurningBull_clone.transform.position = this.myTransform.position;
			}
		}
		else
		{
			this.Halfrate2++;
		}
	}
	
	/// <summary>
	/// Picks a random skin from index 1 up to the last each call. On the 30th call it restores skin
	/// 0 and cancels any pending BullInit.
	/// </summary>
	public virtual void BullInit()
	{
		this.myRenderer.material = this.bullskins[UnityEngine.Random.Range(1, this.Bullskinlength)];
		this.initcount++;
		if (this.initcount >= 30)
		{
			this.renderer.material = this.bullskins[0];
			this.CancelInvoke("BullInit");
		}
	}
	
	public virtual void BullExit()
	{
		this.myRenderer.material = this.bullskins[UnityEngine.Random.Range(1, this.Bullskinlength)];
	}

	/// <summary>
	/// Starts the visible and audible charge: suction on, and the bull's own AudioSource restarted
	/// at a random volume and pitch. Any fade-out still in progress is cancelled first.
	/// </summary>
	public virtual void StartCharge()
	{
		this.Bullsuck_clone.particleEmitter.emit = true;
		this.CancelInvoke("AudioFadeOut");
		this.audio.volume = UnityEngine.Random.Range(0.9f, 1f);
		this.audio.pitch = UnityEngine.Random.Range(1f, 1.05f);
		this.audio.Play();
		// Schedules the shake 0.2 s before WaitForSnapShot. Example: flashwait 2 gives a shake at
		// 1.8 s and WaitForSnapShot at 2 s. Also counts this bull into the level's InBullRange.
		if (!this.BullsIsHit)
		{
			this.Invoke("WaitForSnapShot", this.flashwait);
			this.Invoke("StartBullShake", this.flashwait - 0.2f);
			this.MainLevelScript_Clone.InBullRange = this.MainLevelScript_Clone.InBullRange + 1;
		}
	}
	
	/// <summary>
	/// Lines the snapshot and its control sound up with the next music event. If that is more than
	/// 3 s away, it uses 1 s instead.
	/// </summary>
	public virtual void WaitForSnapShot()
	{
		float waitTime = MusicScript.MusicEventTime - MusicScript.Timetime;
		if (!(waitTime <= 3))
		{
			waitTime = 1;
		}
		this.Invoke("SnapShot", waitTime);
		this.Invoke("ControlSound", waitTime);
		if (Debug.isDebugBuild)
		{
			Debug.Log("waittime" + waitTime);
		}
	}

	/// <summary>
	/// Jitters the bull every 0.05 s, starting at once, and plays the pre-snapshot tension sound.
	/// </summary>
	public virtual void StartBullShake()
	{
		this.InvokeRepeating("BullShake", 0, 0.05f);
		this.SnapShotPreSound();
	}

	/// <summary>
	/// Fades out and removes the tension sounds, stops the jitter, and starts fading the bull's own
	/// audio.
	/// </summary>
	public virtual void StopBullShake()
	{
		this.MuteTensionSound();
		this.CancelInvoke("BullShake");
		this.AudioFadeOut();
	}
	
	/// <summary>
	/// Calls itself every 0.1 s, lowering volume by 0.1 and pitch by 0.03, until the volume is no
	/// longer above zero. From volume 1 that takes about ten steps, roughly 1 s.
	/// </summary>
	public virtual void AudioFadeOut()
	{
		if (!(this.audio.volume > 0))
		{
			this.audio.volume = 0;
			this.audio.Stop();
		}
		else
		{
			this.audio.volume = this.audio.volume - 0.1f;
			this.audio.pitch = this.audio.pitch - 0.03f;
			this.Invoke("AudioFadeOut", 0.1f);
		}
	}

	/// <summary>
	/// Only in state 1. It jitters up to 0.1 units on x and y around oriPos, the spawn position,
	/// not the current patrol position.
	/// </summary>
	public virtual void BullShake()
	{
		if (this.state == 1)
		{
			Vector3 positionX = this.myTransform.position;
			positionX.x = this.oriPos.x + UnityEngine.Random.Range(-0.1f, 0.1f);
			this.myTransform.position = positionX;
			Vector3 positionY = this.myTransform.position;
			positionY.y = this.oriPos.y + UnityEngine.Random.Range(-0.1f, 0.1f);
			this.myTransform.position = positionY;
		}
	}
	
	public virtual void ControlSound()
	{
		// Plays only if a gluddle was targeted and is still within range, no other control sound
		// is alive, and the bull has not been hit. The blink starts at its second frame.
		if (this.GluddleCloontje && !(this.ldist >= this.range) && GameObject.FindGameObjectsWithTag("controlsound").Length < 1 && this.state != 2)
		{
			this.PlayControlSound(this.ControlSounds[UnityEngine.Random.Range(0, this.Controlsoundlength)], UnityEngine.Random.Range(1f, 1f), UnityEngine.Random.Range(0.25f, 0.3f));
			this.Invoke("BlinkFase2", this.BlinkSpeed);
		}
	}

	public virtual void SnapShotPreSound()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("SnapShotPreSound");
		}
		this.PlayTensionSound(this.SnapShotPreSoundfile, 1f, 0.7f);
	}
	
	/// <summary>
	/// The capture step. It always stops the suction and shake first. It then freezes the gluddle
	/// unless the gluddle is within 2 units of the launchpad or of either portal, is already
	/// red-eyed or frozen, or has moved out of range.
	/// </summary>
	public virtual void SnapShot()
	{
		bool isTrue = true;
		if (this.state == 1)
		{
			this.Bullsuck_clone.particleEmitter.emit = false;
			this.ParticleAttractor_Script_Clone.DieParticlesDie();
			this.StopBullShake();
			if (this.GluddleCloontje && !this.MainLevelScript_Clone.InPortal && !this.MainLevelScript_Clone.gluddleRoto)
			{
				int nearLaunchpadOrPortal = 0;
				Vector3 position;
				// Positions are compared at z = 10, the plane the launchpad is flattened to here.
				position = new Vector3(Launchpad2.transform.position.x, Launchpad2.transform.position.y, 10);
				if (!(Vector3.Distance(this.GluddleCloontje.transform.position, position) > 2))
				{
					nearLaunchpadOrPortal = 1;
				}
				else
				{
					if (this.ThereArePortals)
					{
						GameObject orangePortal = GameObject.Find("Portal_Orange");
						position = new Vector3(orangePortal.transform.position.x, orangePortal.transform.position.y, 10);
						if (!(Vector3.Distance(this.GluddleCloontje.transform.position, position) > 2))
						{
							nearLaunchpadOrPortal = 1;
						}
						else
						{
							GameObject bluePortal = GameObject.Find("Portal_Blue");
							position = new Vector3(bluePortal.transform.position.x, bluePortal.transform.position.y, 10);
							// The blue portal check measures GluddleScript.GluddlePos, where the
							// other two checks measure GluddleCloontje's transform.
							if (!(Vector3.Distance(GluddleScript.GluddlePos, position) > 2))
							{
								nearLaunchpadOrPortal = 1;
							}
						}
					}
				}
				if (nearLaunchpadOrPortal == 0)
				{
					GluddleScript gluddle = (GluddleScript)this.GluddleCloontje.GetComponent(typeof(GluddleScript));
					if (!gluddle.RedEye && !gluddle.Freeze && !(this.ldist >= this.range))
					{
						this.backgroundScript.BGflash();
						this.PlaySnapshotSound(this.SnapshotSounds[UnityEngine.Random.Range(0, this.SnapshotSoundsLength)], UnityEngine.Random.Range(0.9f, 1.1f), UnityEngine.Random.Range(0.3f, 0.4f));
						this.myRenderer.material = this.bullskins[5];
						this.Invoke("BlinkFase2", this.BlinkSpeed);
						Vector3 flashPosition = new Vector3(myTransform.position.x, myTransform.position.y, 5);
						ParticleAnimator flash = (ParticleAnimator)UnityEngine.Object.Instantiate(this.Flash, flashPosition, Quaternion.identity);
						this.Bullsuck_clone.particleEmitter.emit = false;
						this.ParticleAttractor_Script_Clone.DieParticlesDie();
						// A flash clears the level's InBullRange entirely, not just this bull's
						// share.
						this.MainLevelScript_Clone.InBullRange = 0;
						// With Pickup 2 the flash, sound and blink still happen, but the gluddle
						// is not frozen.
						if (gluddle.Pickup == 2)
						{
							if (Debug.isDebugBuild)
							{
								Debug.Log("hahaha flash but no effect!");
							}
						}
						else
						{
							// Only when the camera sits centred on the launchpad and no pinch is
							// active.
							if (this.MainLevelScript_Clone.CamLaunchpadCenter == isTrue && !this.MainLevelScript_Clone.pinch)
							{
								this.MainLevelScript_Clone.CamWaitTrue();
								this.MainLevelScript_Clone.Invoke("ReturnToInnocence", 0.1f);
								if (this.MainLevelScript_Clone.DramaticZoomInAllowed)
								{
									this.MainLevelScript_Clone.DramaticZoom();
								}
							}
							// The line goes from the bull to the gluddle's static position. It is
							// spawned off at (-100, -100, 15) and then reset by SetPosition, so
							// only its end points matter.
							if (!gluddle.GluddleGlued)
							{
								position = new Vector3(-100f, -100f, 15f);
								LineRenderer lineRenderer = (LineRenderer)UnityEngine.Object.Instantiate(FreezeLine, position, Quaternion.identity);
								lineRenderer.transform.parent = this.gameObject.transform;
								lineRenderer.SetPosition(0, this.transform.position);
								lineRenderer.SetPosition(1, GluddleScript.GluddlePos);
							}
							gluddle.RedEye = isTrue;
							gluddle.StartRedEye();
							// Recorded so the bull can release the gluddle with UnRedEye when it
							// is hit.
							this.TrophyList.Add(gluddle.gameObject);
							this.ThisBullHasTrophies = isTrue;
							if (!this.MainLevelScript_Clone.gluddleRoto)
							{
								// A new gluddle is spawned through the level script, unless one is
								// already spinning.
								this.StartCoroutine(this.MainLevelScript_Clone.SpawnGluddle());
							}
							this.PlayBullSound(this.GluddleRedEyeSounds[UnityEngine.Random.Range(0, this.Gluddleredeyelength)], UnityEngine.Random.Range(0.9f, 1.1f), UnityEngine.Random.Range(0.3f, 0.4f));
							this.Invoke("BullCynismSound", 1);
						}
					}
				}
			}
		}
		// Runs whether or not the capture happened. Charge stays true for another second, so the
		// same gluddle cannot trigger a new charge at once.
		this.target = null;
		this.Invoke("ChargeReset", 1);
	}
	
	/// <summary>
	/// Lets Update start a fresh charge on its next in-range check.
	/// </summary>
	public virtual void ChargeReset()
	{
		this.charge = false;
		this.target = null;
		this.CancelInvoke("SnapShotPreSound");
	}

	public virtual void ZoomOut()
	{
	}

	/// <summary>
	/// Picks new idle look offsets, unless BullCynismSound has pinned LookatPlayer. With no target
	/// there is a 1 in 8 chance (Random.Range(0, 8) is 0 to 7) of a blink with a snapshot sound.
	/// </summary>
	public virtual void Lookoverthere()
	{
		if (!(this.LookatPlayer))
		{
			this.tx = UnityEngine.Random.Range(-3f, 3f);
			this.ty = UnityEngine.Random.Range(-3f, 3f);
			this.tz = UnityEngine.Random.Range(-3f, 3f);
		}
		if (!this.target && UnityEngine.Random.Range(0, 8) == 0)
		{
			// At most two snapshot sounds are alive at once, counted by their tag.
			if (GameObject.FindGameObjectsWithTag("snapshotsound").Length < 2)
			{
				this.PlaySnapshotSound(this.SnapshotSounds[UnityEngine.Random.Range(0, this.SnapshotSoundsLength)], UnityEngine.Random.Range(0.9f, 1.1f), UnityEngine.Random.Range(0.2f, 0.3f));
			}
			this.myRenderer.material = this.bullskins[5];
			this.Invoke("BlinkFase2", this.BlinkSpeed);
		}
		// Allows the next idle glance a second later.
		this.Invoke("ResetWaiting", 1);
	}

	/// <summary>
	/// Blink frames run 5, 6, 7, 6, 5, then 0. Each frame lasts BlinkSpeed, except 7, which holds
	/// five times as long. With 0.08 s, the skin returns to 0 about 0.72 s after frame 5.
	/// </summary>
	public virtual void BlinkFase2()
	{
		this.myRenderer.material = this.bullskins[6];
		this.Invoke("BlinkFase3", this.BlinkSpeed);
	}
	
	public virtual void BlinkFase3()
	{
		this.myRenderer.material = this.bullskins[7];
		this.Invoke("BlinkFase4", this.BlinkSpeed * 5);
	}
	
	public virtual void BlinkFase4()
	{
		this.myRenderer.material = this.bullskins[6];
		this.Invoke("BlinkFase5", this.BlinkSpeed);
	}
	
	public virtual void BlinkFase5()
	{
		this.myRenderer.material = this.bullskins[5];
		this.Invoke("Unblink", this.BlinkSpeed);
	}
	
	public virtual void Unblink()
	{
		this.myRenderer.material = this.bullskins[0];
	}
	
	public virtual void NegativeBull()
	{
		this.myRenderer.material = this.bullskins[8];
	}
	
	public virtual void PositiveBull()
	{
		this.myRenderer.material = this.bullskins[0];
	}

	/// <summary>
	/// Runs when contact with another body ends. It ignores "stalker" objects. It handles zoom and
	/// score for gluddle and bull contacts, shakes the camera if the bull is at least partly on
	/// screen, and on the first hit burns the bull. A later contact, after AllowExplode, blows it
	/// up.
	/// </summary>
	public virtual void OnCollisionExit(Collision other)
	{
		if (!other.gameObject.CompareTag("stalker"))
		{
			if (other.gameObject.CompareTag("gluddle") && this.MainLevelScript_Clone.DramaticZoomInAllowed)
			{
				this.MainLevelScript_Clone.DramaticZoom();
			}
			if (other.gameObject.CompareTag("bullseye"))
			{
				// A bull-to-bull bounce records the contact point with the level and raises the
				// style score by 2.
				this.MainLevelScript_Clone.BullReboundSpot = other.contacts[0].point;
				this.MainLevelScript_Clone.RaiseStyleScore(2);
			}
			bool offScreenX = false;
			bool offScreenY = false;
			Vector3 screenPoint = Camera.main.WorldToScreenPoint(this.myTransform.position);
			// Screen bounds are a reference 960 by 640 area plus a 100-pixel margin on each side,
			// scaled by the level's hcalc and vcalc factors.
			if (screenPoint.x < -100 * this.MainLevelScript_Clone.hcalc || !(screenPoint.x <= 1060 * this.MainLevelScript_Clone.hcalc))
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("Bull Hit but X outside Screen!");
				}
				offScreenX = true;
			}
			else
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("Bull Hit X on Screen!");
				}
			}
			if (screenPoint.y < -100 * this.MainLevelScript_Clone.vcalc || !(screenPoint.y <= 740 * this.MainLevelScript_Clone.vcalc))
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("Bull Hit but Y outside Screen!");
				}
				offScreenY = true;
			}
			else
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("Bull Hit Y on Screen!");
				}
			}
			// The effects are skipped only when the bull is off screen on both axes. Off screen on
			// one axis alone still counts.
			if (offScreenX && offScreenY != false)
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("Bull completely off screen!");
				}
			}
			else
			{
				// Shake grows with the gluddle's speed. Example: Gluddlevelo 20 gives 0.2 + 0.1 =
				// 0.3.
				float shake = 0.200000f + GluddleScript.Gluddlevelo * 0.005f;
				if (Debug.isDebugBuild)
				{
					Debug.Log("ShakeNow " + shake);
				}
				MainLevelScript.shakeInt = shake;
				if (Debug.isDebugBuild)
				{
					Debug.Log("Shake!");
				}
				if (!this.BullParticles)
				{
					if (this.state == 1)
					{
						this.musicScript.MusicState = 3;
						this.backgroundScript.BGflashbright();
						this.Bullsuck_clone.particleEmitter.emit = false;
						this.ParticleAttractor_Script_Clone.DieParticlesDie();
						this.BullsIsHit = true;
						if (other.gameObject.CompareTag("gluddle"))
						{
							this.MainLevelScript_Clone.RaiseStyleScore(1);
						}
						// Destroying the children removes any freeze lines drawn by SnapShot.
						IEnumerator children = UnityRuntimeServices.GetEnumerator(this.transform);
						while (children.MoveNext())
						{
							Transform child = (Transform)children.Current;
							UnityEngine.Object.Destroy(child.gameObject);
							UnityRuntimeServices.Update(children, child);
						}
						// Releases every gluddle this bull froze. Entries whose object reads as
						// null are skipped.
						IEnumerator trophies = UnityRuntimeServices.GetEnumerator(this.TrophyList);
						while (trophies.MoveNext())
						{
							GameObject trophy = (GameObject)trophies.Current;
							if (trophy.gameObject != null)
							{
								GluddleScript gluddle = (GluddleScript)trophy.GetComponent(typeof(GluddleScript));
								UnityRuntimeServices.Update(trophies, trophy);
								gluddle.UnRedEye();
							}
						}
						// Gravity makes the hit bull fall, unless an AntiGravity object exists in
						// the scene.
						if (!GameObject.Find("AntiGravity"))
						{
							this.myRigidbody.useGravity = true;
						}
						else
						{
							if (Debug.isDebugBuild)
							{
								Debug.Log("There is AntiGravity so Bull no gravity Bull");
							}
						}
						// Bigger bulls sound higher. The chosen pitch is reused for the burning
						// effect's audio, and stays 1 if a bull sound played within the last 0.6
						// s.
						float pitch = 1;
						if (!this.bullsoundalreadyplaying)
						{
							this.bullsoundalreadyplaying = true;
							if (this.oriSize >= 7)
							{
								pitch = UnityEngine.Random.Range(0.9f, 1f);
								this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], pitch, UnityEngine.Random.Range(0.2f, 0.3f));
							}
							else
							{
								if (this.oriSize >= 5)
								{
									pitch = UnityEngine.Random.Range(0.8f, 0.9f);
									this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], pitch, UnityEngine.Random.Range(0.2f, 0.3f));
								}
								else
								{
									pitch = UnityEngine.Random.Range(0.7f, 0.8f);
									this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], pitch, UnityEngine.Random.Range(0.2f, 0.3f));
								}
							}
						}
						if (!this.BurningBull_clone)
						{
							Vector3 burnPosition = new Vector3(myTransform.position.x, myTransform.position.y, 10);
							this.BurningBull_clone = (ParticleAnimator)UnityEngine.Object.Instantiate(this.BurningBull, burnPosition, Quaternion.identity);
							this.BurningBull_clone.audio.pitch = pitch;
						}
						// The level's excited sound plays at most once per second per bull.
						if (!(this.excitesoundflag))
						{
							this.MainLevelScript_Clone.PlayExcitedSound();
							this.excitesoundflag = true;
							this.Invoke("resetexciteflag", 1);
						}
						// Without a static camera, the bull destroys itself 3 s after the hit even
						// if nothing hits it again.
						if (!(this.MainLevelScript_Clone.StaticCamera))
						{
							this.Invoke("Destroymenow", 3);
						}
						this.Invoke("AllowExplodingBull", 0.5f);
						// Because AllowExplode is still false here, the check below cannot explode
						// the bull on the same collision that set state 2.
						this.state = 2;
					}
					// Bumpers never explode a burning bull.
					if (this.state == 2 && !(other.gameObject.CompareTag("bumper")) && this.AllowExplode)
					{
						this.BullParticles = true;
						Vector3 burstPosition = new Vector3(myTransform.position.x, myTransform.position.y, 10);
						ParticleAnimator burst = (ParticleAnimator)UnityEngine.Object.Instantiate(this.bullburst, burstPosition, Quaternion.identity);
						AudioSource destroySound = (AudioSource)UnityEngine.Object.Instantiate(this.BullDestroy, burstPosition, Quaternion.identity);
						Vector3 flashPosition = new Vector3(myTransform.position.x, myTransform.position.y, 5);
						ParticleAnimator flash = (ParticleAnimator)UnityEngine.Object.Instantiate(this.Flash, flashPosition, Quaternion.identity);
						this.BurningBull_clone.particleEmitter.emit = false;
						this.BurningBull_clone.audio.Stop();
						UnityEngine.Object.Destroy(this.gameObject);
					}
				}
				else
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log("Prevented extra particles - bull already hit!");
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Same hit and explode sequence as OnCollisionExit, but it triggers when contact begins, and
	/// only for eggs and red or blue magnets. It omits the bright background flash, the zoom and
	/// the bull-bounce scoring.
	/// </summary>
	public virtual void OnCollisionEnter(Collision other)
	{
		if (!(other.gameObject.CompareTag("stalker")))
		{
			if (other.gameObject.CompareTag("egg") || other.gameObject.CompareTag("magnetblue") || other.gameObject.CompareTag("magnetred"))
			{
				bool offScreenX = false;
				bool offScreenY = false;
				Vector3 screenPoint = Camera.main.WorldToScreenPoint(this.myTransform.position);
				if (screenPoint.x < -100 * this.MainLevelScript_Clone.hcalc || !(screenPoint.x <= 1060 * this.MainLevelScript_Clone.hcalc))
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log("Bull Hit but X outside Screen!");
					}
					offScreenX = true;
				}
				else
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log("Bull Hit X on Screen!");
					}
				}
				if (screenPoint.y < -100 * this.MainLevelScript_Clone.vcalc || !(screenPoint.y <= 740 * this.MainLevelScript_Clone.vcalc))
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log("Bull Hit but Y outside Screen!");
					}
					offScreenY = true;
				}
				else
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log("Bull Hit Y on Screen!");
					}
				}
				if (offScreenX && offScreenY != false)
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log("Bull completely off screen!");
					}
				}
				else
				{
					float shake = 0.200000f + GluddleScript.Gluddlevelo * 0.005f;
					if (Debug.isDebugBuild)
					{
						Debug.Log("ShakeNow " + shake);
					}
					MainLevelScript.shakeInt = shake;
					if (Debug.isDebugBuild)
					{
						Debug.Log("Shake!");
					}
					if (!this.BullParticles)
					{
						if (this.state == 1)
						{
							this.musicScript.MusicState = 3;
							this.Bullsuck_clone.particleEmitter.emit = false;
							this.ParticleAttractor_Script_Clone.DieParticlesDie();
							this.BullsIsHit = true;
							if (other.gameObject.CompareTag("gluddle"))
							{
								this.MainLevelScript_Clone.RaiseStyleScore(1);
							}
							IEnumerator children = UnityRuntimeServices.GetEnumerator(this.transform);
							while (children.MoveNext())
							{
								Transform child = (Transform)children.Current;
								UnityEngine.Object.Destroy(child.gameObject);
								UnityRuntimeServices.Update(children, child);
							}
							IEnumerator trophies = UnityRuntimeServices.GetEnumerator(this.TrophyList);
							while (trophies.MoveNext())
							{
								GameObject trophy = (GameObject)trophies.Current;
								if (trophy.gameObject != null)
								{
									GluddleScript gluddle = (GluddleScript)trophy.GetComponent(typeof(GluddleScript));
									UnityRuntimeServices.Update(trophies, trophy);
									gluddle.UnRedEye();
								}
							}
							if (!GameObject.Find("AntiGravity"))
							{
								this.myRigidbody.useGravity = true;
							}
							else
							{
								if (Debug.isDebugBuild)
								{
									Debug.Log("There is AntiGravity so Bull no gravity Bull");
								}
							}
							float pitch = 1;
							if (!this.bullsoundalreadyplaying)
							{
								this.bullsoundalreadyplaying = true;
								if (this.oriSize >= 7)
								{
									pitch = UnityEngine.Random.Range(0.9f, 1f);
									this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], pitch, UnityEngine.Random.Range(0.2f, 0.3f));
								}
								else
								{
									if (this.oriSize >= 5)
									{
										pitch = UnityEngine.Random.Range(0.8f, 0.9f);
										this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], pitch, UnityEngine.Random.Range(0.2f, 0.3f));
									}
									else
									{
										pitch = UnityEngine.Random.Range(0.7f, 0.8f);
										this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], pitch, UnityEngine.Random.Range(0.2f, 0.3f));
									}
								}
							}
							if (!this.BurningBull_clone)
							{
								Vector3 burnPosition = new Vector3(myTransform.position.x, myTransform.position.y, 10);
								this.BurningBull_clone = (ParticleAnimator)UnityEngine.Object.Instantiate(this.BurningBull, burnPosition, Quaternion.identity);
								this.BurningBull_clone.audio.pitch = pitch;
							}
							if (!(this.excitesoundflag))
							{
								this.MainLevelScript_Clone.PlayExcitedSound();
								this.excitesoundflag = true;
								this.Invoke("resetexciteflag", 1);
							}
							if (!(this.MainLevelScript_Clone.StaticCamera))
							{
								this.Invoke("Destroymenow", 3);
							}
							this.Invoke("AllowExplodingBull", 0.5f);
							this.state = 2;
						}
						if (this.state == 2 && !(other.gameObject.CompareTag("bumper")) && this.AllowExplode)
						{
							this.BullParticles = true;
							Vector3 burstPosition = new Vector3(myTransform.position.x, myTransform.position.y, 10);
							ParticleAnimator burst = (ParticleAnimator)UnityEngine.Object.Instantiate(this.bullburst, burstPosition, Quaternion.identity);
							AudioSource destroySound = (AudioSource)UnityEngine.Object.Instantiate(this.BullDestroy, burstPosition, Quaternion.identity);
							Vector3 flashPosition = new Vector3(myTransform.position.x, myTransform.position.y, 5);
							ParticleAnimator flash = (ParticleAnimator)UnityEngine.Object.Instantiate(this.Flash, flashPosition, Quaternion.identity);
							this.BurningBull_clone.particleEmitter.emit = false;
							this.BurningBull_clone.audio.Stop();
							UnityEngine.Object.Destroy(this.gameObject);
						}
					}
					else
					{
						if (Debug.isDebugBuild)
						{
							Debug.Log("Prevented extra particles - bull already hit!");
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Spawns the burst, destroy sound and flash, and stops the burning effect. Unity removes the
	/// object at the end of the frame, so the level bookkeeping after the Destroy call still runs.
	/// It zeroes InBullRange and asks the level to recalculate it.
	/// </summary>
	public virtual void Destroymenow()
	{
		this.BullParticles = true;
		Vector3 burstPosition = new Vector3(myTransform.position.x, myTransform.position.y, 10);
		ParticleAnimator burst = (ParticleAnimator)UnityEngine.Object.Instantiate(this.bullburst, burstPosition, Quaternion.identity);
		AudioSource destroySound = (AudioSource)UnityEngine.Object.Instantiate(this.BullDestroy, burstPosition, Quaternion.identity);
		Vector3 flashPosition = new Vector3(myTransform.position.x, myTransform.position.y, 5);
		ParticleAnimator flash = (ParticleAnimator)UnityEngine.Object.Instantiate(this.Flash, flashPosition, Quaternion.identity);
		this.BurningBull_clone.particleEmitter.emit = false;
		this.BurningBull_clone.audio.Stop();
		UnityEngine.Object.Destroy(this.gameObject);
		this.MainLevelScript_Clone.InBullRange = 0;
		this.MainLevelScript_Clone.CalculateBullRange();
	}
	
	/// <summary>
	/// A first bullet in state 1 burns the bull and lowers the level's numBull. Here state only
	/// becomes 2 through StateWait 0.5 s later. A bullet that lands once state is 2 explodes the
	/// bull at once, and Destroymenow ends it 3 s after the first hit otherwise.
	/// </summary>
	public virtual void GetHitByABullet()
	{
		if (!this.BullParticles)
		{
			float pitch;
			Vector3 burstPosition;
			ParticleAnimator burst;
			AudioSource destroySound;
			Vector3 flashPosition;
			ParticleAnimator flash;
			if (this.state == 1 && !this.BullsIsHit)
			{
				this.musicScript.MusicState = 3;
				this.MainLevelScript_Clone.InBullRange = 0;
				this.Bullsuck_clone.particleEmitter.emit = false;
				this.ParticleAttractor_Script_Clone.DieParticlesDie();
				this.BullsIsHit = true;
				if (!GameObject.Find("AntiGravity"))
				{
					this.myRigidbody.useGravity = true;
				}
				else
				{
					if (Debug.isDebugBuild)
					{
						Debug.Log("There is AntiGravity so Bull no gravity Bull");
					}
				}
				pitch = 1;
				if (this.oriSize >= 7)
				{
					pitch = UnityEngine.Random.Range(0.9f, 1f);
					this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], pitch, UnityEngine.Random.Range(0.2f, 0.3f));
				}
				else
				{
					if (this.oriSize >= 5)
					{
						pitch = UnityEngine.Random.Range(0.8f, 0.9f);
						this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], pitch, UnityEngine.Random.Range(0.2f, 0.3f));
					}
					else
					{
						pitch = UnityEngine.Random.Range(0.7f, 0.8f);
						this.PlayBullSound(this.BullSounds[UnityEngine.Random.Range(0, this.BullSoundslength)], pitch, UnityEngine.Random.Range(0.2f, 0.3f));
					}
				}
				this.Invoke("StateWait", 0.5f);
				this.Invoke("Destroymenow", 3);
				this.MainLevelScript_Clone.numBull = this.MainLevelScript_Clone.numBull - 1;
				if (Debug.isDebugBuild)
				{
					Debug.Log("Num of Bull left: " + this.MainLevelScript_Clone.numBull);
				}
				if (!this.BurningBull_clone)
				{
					Vector3 burnPosition = new Vector3(myTransform.position.x, myTransform.position.y, 10);
					this.BurningBull_clone = (ParticleAnimator)UnityEngine.Object.Instantiate(this.BurningBull, burnPosition, Quaternion.identity);
					this.BurningBull_clone.audio.pitch = pitch;
				}
				if (!(this.excitesoundflag))
				{
					this.MainLevelScript_Clone.PlayExcitedSound();
					this.excitesoundflag = true;
					this.Invoke("resetexciteflag", 1);
				}
			}
			if (this.state == 2)
			{
				this.BullParticles = true;
				burstPosition = new Vector3(myTransform.position.x, myTransform.position.y, 10);
				burst = (ParticleAnimator)UnityEngine.Object.Instantiate(this.bullburst, burstPosition, Quaternion.identity);
				destroySound = (AudioSource)UnityEngine.Object.Instantiate(this.BullDestroy, burstPosition, Quaternion.identity);
				flashPosition = new Vector3(myTransform.position.x, myTransform.position.y, 5);
				flash = (ParticleAnimator)UnityEngine.Object.Instantiate(this.Flash, flashPosition, Quaternion.identity);
				this.BurningBull_clone.particleEmitter.emit = false;
				this.BurningBull_clone.audio.Stop();
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
		else
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log("Prevented extra particles - bull already hit!");
			}
		}
	}

	/// <summary>
	/// When a burning bull goes away, a destroy sound tagged BullDestroy is spawned at (0, 0, 10)
	/// and the burning effect is silenced. The level then gets to check whether it has ended.
	/// </summary>
	public virtual void OnDestroy()
	{
		AudioSource destroySound;
		if (this.BurningBull_clone)
		{
			destroySound = (AudioSource)UnityEngine.Object.Instantiate(this.BullDestroy, new Vector3(0, 0, 10), Quaternion.identity);
			destroySound.gameObject.tag = "BullDestroy";
			this.BurningBull_clone.particleEmitter.emit = false;
			this.BurningBull_clone.audio.Stop();
		}
		GameObject launchpad = GameObject.Find("Launchpad");
		if (launchpad)
		{
			MainLevelScript mainLevelScript = (MainLevelScript)launchpad.GetComponent(typeof(MainLevelScript));
			mainLevelScript.CheckEndLevel();
		}
	}
	
	public virtual void StateWait()
	{
		this.state = 2;
	}
	
	public virtual void AllowExplodingBull()
	{
		this.AllowExplode = true;
	}
	
	public virtual void ResetSkin()
	{
		this.myRenderer.material = this.bullskins[0];
	}
	
	/// <summary>
	/// Repeats Grow every 0.01 s until the bull reaches its spawn scale.
	/// </summary>
	public virtual void StartGrow()
	{
		this.InvokeRepeating("Grow", 0.01f, 0.01f);
	}
	
	/// <summary>
	/// Adds 0.1 to each axis per call, then snaps all three axes to oriSize once x reaches it, and
	/// stops. Example: growing from 0 to oriSize 4 takes at least 40 calls.
	/// </summary>
	public virtual void Grow()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("grow!");
		}
		if (!(this.myTransform.localScale.x >= this.oriSize))
		{
			Vector3 scaleX = this.myTransform.localScale;
			scaleX.x = this.myTransform.localScale.x + 0.1f;
			this.myTransform.localScale = scaleX;
			Vector3 scaleY = this.myTransform.localScale;
			scaleY.y = this.myTransform.localScale.y + 0.1f;
			this.myTransform.localScale = scaleY;
			Vector3 scaleZ = this.myTransform.localScale;
			scaleZ.z = this.myTransform.localScale.z + 0.1f;
			this.myTransform.localScale = scaleZ;
		}
		else
		{
			Vector3 scaleX = this.myTransform.localScale;
			scaleX.x = this.oriSize;
			this.myTransform.localScale = scaleX;
			Vector3 scaleY = this.myTransform.localScale;
			scaleY.y = this.oriSize;
			this.myTransform.localScale = scaleY;
			Vector3 scaleZ = this.myTransform.localScale;
			scaleZ.z = this.oriSize;
			this.myTransform.localScale = scaleZ;
			this.CancelInvoke("Grow");
		}
	}
	
	public virtual void resetexciteflag()
	{
		this.excitesoundflag = false;
	}
	
	/// <summary>
	/// Reschedules itself, so after the first call it polls the gluddle distance every 0.35 s for
	/// the life of the bull.
	/// </summary>
	public virtual void DistCheck()
	{
		this.ldist = Vector3.Distance(this.myTransform.position, GluddleScript.GluddlePos);
		this.Invoke("DistCheck", 0.35f);
	}
	
	/// <summary>
	/// Plays a remark one second after a capture and pins LookatPlayer for 0.4 s, which stops
	/// Lookoverthere from picking new offsets meanwhile.
	/// </summary>
	public virtual void BullCynismSound()
	{
		this.PlayControlSound(this.BullCynism[UnityEngine.Random.Range(0, this.BullCynismlength)], 1, UnityEngine.Random.Range(0.2f, 0.25f));
		this.LookatPlayer = true;
		this.Invoke("LookatPlayerFalse", 0.4f);
	}
	
	public virtual void LookatPlayerFalse()
	{
		this.LookatPlayer = false;
	}
	
	/// <summary>
	/// Plays a clip on its own temporary object, removed 0.1 s after the clip ends. Priority 1
	/// ranks it near the top when voices run short. The bullsoundalreadyplaying flag is cleared 0.6
	/// s later.
	/// </summary>
	public virtual void PlayBullSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject soundObject = new GameObject("Temporary GameObject (Sound)");
		AudioSource audioSource = (AudioSource)soundObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		audioSource.pitch = randomPitch;
		audioSource.volume = randomVolume;
		audioSource.priority = 1;
		audioSource.Play();
		UnityEngine.Object.Destroy(soundObject, sound.length + 0.1f);
		this.Invoke("ResetBullsoundPlaying", 0.6f);
	}
	
	public virtual void ResetBullsoundPlaying()
	{
		this.bullsoundalreadyplaying = false;
	}
	
	/// <summary>
	/// Hands each tagged tension sound to FadeOut and destroys it after 1 s. FoundTension keeps
	/// only the last one found, so the ongoing fade follows that object.
	/// </summary>
	public virtual void MuteTensionSound()
	{
		GameObject[] tensionSounds = GameObject.FindGameObjectsWithTag("tensionsound");
		int i = 0;
		int length = tensionSounds.Length;
		while (i < length)
		{
			this.FoundTension = tensionSounds[i];
			this.FadeOut();
			UnityEngine.Object.Destroy(tensionSounds[i], 1);
			i++;
		}
	}
	
	/// <summary>
	/// Calls itself every 0.1 s, lowering the volume by 0.05. It stops once FoundTension has been
	/// destroyed and compares as null.
	/// </summary>
	public virtual void FadeOut()
	{
		if (this.FoundTension)
		{
			if (!(this.FoundTension.audio.volume <= 0))
			{
				this.FoundTension.audio.volume = this.FoundTension.audio.volume - 0.05f;
			}
			this.Invoke("FadeOut", 0.1f);
		}
	}
	
	/// <summary>
	/// Only one tension sound can exist at a time, and none starts while the music's long layer is
	/// playing. Setting tag on the AudioSource tags its GameObject, which is what the tag lookups
	/// count.
	/// </summary>
	public virtual void PlayTensionSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("PlayTensionSound");
		}
		this.musicScript.IsLongLayerPlaying();
		if (!this.musicScript.LongLayerIsPlaying)
		{
			if (GameObject.FindGameObjectsWithTag("tensionsound").Length < 1)
			{
				GameObject soundObject = new GameObject("Tensionsound");
				AudioSource audioSource = (AudioSource)soundObject.AddComponent(typeof(AudioSource));
				audioSource.clip = sound;
				audioSource.volume = randomVolume;
				audioSource.tag = "tensionsound";
				audioSource.priority = 100;
				audioSource.Play();
				UnityEngine.Object.Destroy(soundObject, sound.length + 0.01f);
			}
			else
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("do not play tensionsound because it's already playing");
				}
			}
		}
		else
		{
			if (Debug.isDebugBuild)
			{
				Debug.Log("LongLayer is Playing");
			}
		}
	}
	
	/// <summary>
	/// The "controlsound" tag is what ControlSound counts to keep these from overlapping.
	/// </summary>
	public virtual void PlayControlSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject soundObject = new GameObject("Temporary GameObject (Sound)");
		AudioSource audioSource = (AudioSource)soundObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		audioSource.pitch = randomPitch;
		audioSource.volume = randomVolume;
		soundObject.tag = "controlsound";
		audioSource.priority = 50;
		audioSource.Play();
		UnityEngine.Object.Destroy(soundObject, sound.length + 0.1f);
	}
	
	/// <summary>
	/// Placed at the bull's x and y, with z left at 0, so it is heard from the bull's side. Doppler
	/// is turned off and the spread widened. The "snapshotsound" tag lets Lookoverthere cap how
	/// many play at once.
	/// </summary>
	public virtual void PlaySnapshotSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject soundObject = new GameObject("Temporary GameObject (Sound)");
		AudioSource audioSource = (AudioSource)soundObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		audioSource.dopplerLevel = 0;
		audioSource.spread = 100;
		audioSource.minDistance = 6;
		audioSource.pitch = randomPitch;
		audioSource.volume = randomVolume;
		Vector3 positionX = soundObject.transform.position;
		positionX.x = this.myTransform.position.x;
		soundObject.transform.position = positionX;
		Vector3 positionY = soundObject.transform.position;
		positionY.y = this.myTransform.position.y;
		soundObject.transform.position = positionY;
		soundObject.tag = "snapshotsound";
		audioSource.priority = 50;
		audioSource.Play();
		UnityEngine.Object.Destroy(soundObject, sound.length + 0.1f);
	}
}
