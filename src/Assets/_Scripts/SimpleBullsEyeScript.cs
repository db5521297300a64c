/*
 * Drives one eye-shaped enemy that watches for the player's character, charges up, and "snapshots"
 * it. A hit turns the character red-eyed and records it as a trophy, until the enemy is itself
 * hit, burns and is destroyed. Start caches components, fixes range and timing, and spawns a
 * suction particle effect whose attractor follows the enemy. Update runs on alternate frames: it
 * moves the enemy between two waypoints, turns it toward its target or a random idle point, and
 * starts or cancels the charge. The charge is a chain of Invoke calls (StartCharge,
 * WaitForSnapShot and StartBullShake, then SnapShot and ControlSound, then ChargeReset), timed
 * against the music clock in MusicScript. Collisions and bullets move the enemy from state 1 to
 * state 2; a further hit in state 2, or a 3-second timer, ends in Destroymenow.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityScript.Lang;

[Serializable]
public class SimpleBullsEyeScript : MonoBehaviour
{
    public ParticleAnimator bullburst;
    /// <summary>
    /// 1 while the enemy is active; StateWait sets 2 half a second after it is hit, which makes the
    /// next hit destroy it at once.
    /// </summary>
    public int state;
    public int followstate;
    /// <summary>
    /// Index 0 is the resting skin and 8 the negative one; indices 5, 6 and 7 are the blink frames,
    /// and BullInit and BullExit choose at random from index 1 up.
    /// </summary>
    public Material[] bullskins;
    public AudioClip[] BullSounds;
    public bool bullsoundalreadyplaying;
    public AudioClip[] GluddleRedEyeSounds;
    public float BlinkSpeed;
    public bool LookAtPlayer;
    /// <summary>
    /// Uniform scale read from localScale.x in Start; it selects the suction effect and the
    /// hit-sound pitch, enlarges range, and is the size Grow stops at.
    /// </summary>
    public float oriSize;
    public Vector3 oriPos;
    /// <summary>
    /// Distance to GluddleScript.GluddlePos, refreshed by DistCheck every 0.35 s.
    /// </summary>
    public float ldist;
    public GameObject FoundTension;
    /// <summary>
    /// Set when a charge starts and cleared by ChargeReset one second after SnapShot, so at most
    /// one charge cycle runs at a time.
    /// </summary>
    public bool charge;
    public AudioClip[] ChargeSounds;
    public AudioClip[] ControlSounds;
    public AudioClip[] BullCynism;
    public AudioClip[] SnapshotSounds;
    public AudioClip SnapShotPreSoundfile;
    public Transform target;
    public bool waiting;
    public float tx;
    public float ty;
    public float tz;
    public int initcount;
    /// <summary>
    /// Set once the no-target cleanup has run, so Update does not repeat it every tick; cleared as
    /// soon as a valid target exists again.
    /// </summary>
    public bool doNothingCapture;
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
    public ParticleAnimator BurningBull;
    public ParticleAnimator BurningBull_clone;
    public int Halfrate;
    /// <summary>
    /// Toggles 0/1 each frame, so the body of Update runs only on every second frame.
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
    /// Once true, Update stops looking for targets and SnapShot is no longer scheduled by
    /// StartCharge.
    /// </summary>
    public bool BullsIsHit;
    /// <summary>
    /// Set when the burst effect is spawned, so later collisions or bullets cannot spawn it a
    /// second time.
    /// </summary>
    public bool BullParticles;
    public int SnapshotSoundsLength;
    public int Bullskinlength;
    public int Controlsoundlength;
    public int Gluddleredeyelength;
    public int BullSoundslength;
    public int BullCynismlength;
    private Vector3 pointB;
    private Vector3 pointA;
    public bool Waypoint;
    public float speed;
    public float horizontalDist;
    public float verticalDist;
    public float range;
    /// <summary>
    /// Delay from the start of a charge to WaitForSnapShot, computed in Start as 2 + flashMod, with
    /// flashMod clamped so the delay is never negative.
    /// </summary>
    public float flashwait;
    public float rangeMod;
    public float flashMod;
    public bool InRange;
    public bool ThereArePortals;
    public LineRenderer FreezeLine;
    /// <summary>
    /// GameObjects of characters this enemy has red-eyed; they are released with UnRedEye when the
    /// enemy is hit by a collision.
    /// </summary>
    public ArrayList TrophyList;
    private Transform myTransform;
    private Renderer myRenderer;
    private Rigidbody myRigidbody;

	/// <summary>
	/// Waypoint movement is on by default; speed 0.2 gives a full back-and-forth cycle of 10 s of
	/// music time.
	/// </summary>
	public SimpleBullsEyeScript()
    {
        Waypoint = true;
        speed = 0.2f;
    }

    public virtual void Start()
    {
        bullsoundalreadyplaying = false;
        myTransform = transform;
        myRenderer = renderer;
        myRigidbody = rigidbody;
        waiting = true;
        Invoke("ResetWaiting", 0.5f);
        Invoke("DistCheck", 1.5f);
        initcount = 0;
        BlinkSpeed = 0.08f;
        excitesoundflag = false;
        // The orange portal's presence decides whether SnapShot checks the portals.
        if (GameObject.Find("Portal_Orange") !=  null)
        {
            ThereArePortals = true;
        }
        // Array lengths are cached for the Random.Range calls; for int arguments the upper bound
        // is exclusive, so Range(0, n) covers every index.
        Chargesoundslength = ChargeSounds.Length;
        Bullskinlength = bullskins.Length;
        SnapshotSoundsLength = SnapshotSounds.Length;
        Controlsoundlength = ControlSounds.Length;
        Gluddleredeyelength = GluddleRedEyeSounds.Length;
        BullSoundslength = BullSounds.Length;
        BullCynismlength = BullCynism.Length;
        oriSize = myTransform.localScale.x;
        oriPos = myTransform.position;
        // flashMod is clamped to at least -2 so flashwait ends at 0 or more; for example flashMod
        // -5 becomes -2 and gives flashwait 0.
        if (!(flashMod >= -2f))
        {
            flashMod = -2f;
        }
        flashwait = 2f + flashMod;
        // rangeMod is clamped so range cannot go negative. With oriSize 4 and rangeMod 0, range =
        // 6 + 2 = 8; with rangeMod -10 it is clamped to -8 and range becomes 0.
        if (!(rangeMod >= (6f + oriSize / 2f)*-1))
        {
            rangeMod = (6f + oriSize / 2f) * -1;
        }
        range = 6f + oriSize / 2f + rangeMod;
        // Needs an object named "Launchpad" that carries MainLevelScript, and a main camera with
        // MusicScript; Update and the charge chain rely on both references.
        Launchpad2 = GameObject.Find("Launchpad");
        MainLevelScript_Clone = (MainLevelScript)Launchpad2.GetComponent(typeof(MainLevelScript));
        thislevel = MainLevelScript_Clone.thislevel;
        musicScript = (MusicScript)Camera.main.GetComponent(typeof(MusicScript));
        charge = false;
        doNothingCapture = false;

        Vector3 suckPosition = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
        // Below size 5 uses Bullsuck, 5 up to 7 uses Bullsuck3, and 7 or more uses Bullsuck4.
        if (!(oriSize >= 7))
        {
            if (!(oriSize >= 5))
            {
                Bullsuck_clone = (ParticleAnimator)Instantiate(Bullsuck, suckPosition, Quaternion.identity);
            }
            else
            {
                Bullsuck_clone = (ParticleAnimator)Instantiate(Bullsuck3, suckPosition, Quaternion.identity);
            }
        }
        else
        {
            Bullsuck_clone = (ParticleAnimator)Instantiate(Bullsuck4, suckPosition, Quaternion.identity);
        }
        // The attractor pulls suction particles toward this enemy's starting position; Update
        // moves that point along with the enemy while emission is on.
        ParticleAttractor_Script_Clone = (ParticleAttractor_Script)Bullsuck_clone.GetComponent(typeof(ParticleAttractor_Script));
        ParticleAttractor_Script_Clone.target = gameObject;
        ParticleAttractor_Script_Clone.targetpos = oriPos;
        // Emission stays off until StartCharge turns it on.
        Bullsuck_clone.particleEmitter.emit = false;
        BullsIsHit = false;
        TrophyList = new ArrayList();
    }

    public virtual void Awake()
    {
        // Awake runs before Start, so the waypoints come from the position in the scene. pointA
        // and pointB lie symmetrically on either side of it, both at z = 10.
        state = 1;
        followstate = 1;
        if (Waypoint)
        {
            myTransform = transform;
            pointA = new Vector3(myTransform.position.x + horizontalDist, myTransform.position.y + verticalDist, 10f);
            pointB = new Vector3(myTransform.position.x - horizontalDist, myTransform.position.y - verticalDist, 10f);
        }
    }

    public virtual void ResetWaiting()
    {
        waiting = false;
    }

    public virtual void Update()
    {
        // Used to compare the emitter's emit flag below.
        bool isTrue = true;
        if (Halfrate2 == 1)
        {
            Halfrate2 = 0;
            if (state == 1)
            {
                // A target is only considered while a character exists, the level script is not in
                // state 1, and this enemy has not been hit.
                if (MainLevelScript_Clone.gluddleClone && MainLevelScript_Clone.state != 1 && !BullsIsHit)
                {
                    if (doNothingCapture)
                    {
                        doNothingCapture = false;
                    }
                    // In range: lock onto the character and start a charge unless one is already
                    // running.
                    if (!(ldist >= range))
                    {
                        target = MainLevelScript_Clone.gluddleClone.transform;
                        GluddleCloontje = MainLevelScript_Clone.gluddleClone;
                    if (!charge)
                        {
                            InRange = true;
                            charge = true;
                            StartCharge();
                        }
                    }
                    else if (InRange)
                    {
                        InRange = false;
                    }
                }
                else if (!doNothingCapture)
                {
                    // No valid target: run the cleanup once. It stops shaking and suction and
                    // cancels the pending snapshot steps. It also lowers the shared InBullRange
                    // count, never below zero, since StartCharge raised it.
                    charge = false;
                    target = null;
                    StopBullShake();
                    Bullsuck_clone.particleEmitter.emit = false;
                    ParticleAttractor_Script_Clone.DieParticlesDie();
                    CancelInvoke("WaitForSnapShot");
                    CancelInvoke("SnapShotPreSound");
                    CancelInvoke("StartBullShake");
                    if (MainLevelScript_Clone.InBullRange > 0)
                    {
                        MainLevelScript_Clone.InBullRange = MainLevelScript_Clone.InBullRange - 1;
                    }
                    doNothingCapture = true;
                }
                if (Waypoint)
                {
                    // PingPong turns the music time into a 0-to-1-to-0 ramp. With speed 0.2 and
                    // Timetime 2.5 the value is 0.5, the midpoint; at 5 it reaches pointB; at 10
                    // it is back at pointA.
                    float lerpValue = Mathf.PingPong(MusicScript.Timetime * speed, 1f);
                    myTransform.position = Vector3.Lerp(pointA, pointB, lerpValue);
                    if (Bullsuck_clone.particleEmitter.emit == isTrue)
                    {
                        // Keeps the suction particles heading to where the enemy is now, not where
                        // it started.
                        ParticleAttractor_Script_Clone.targetpos = myTransform.position;
                    }
                }
                if (target)
                {
                    // With a target, turn toward it at rate 6 per scaled delta time; with none,
                    // turn more slowly (rate 2) toward a random idle point 3 units toward negative
                    // z.
                    Quaternion targetRotation = Quaternion.LookRotation(target.position - myTransform.position);
                    myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, MainLevelScript.DeltaTime * 6f);
                }
                else
                {
                    Quaternion lookRotation = Quaternion.LookRotation(new Vector3(myTransform.position.x + tx, myTransform.position.y + ty, myTransform.position.z - 3) - myTransform.position);
                    myTransform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, MainLevelScript.DeltaTime * 2f);
                    // waiting blocks a new idle glance until Lookoverthere's ResetWaiting clears
                    // it a second after the glance.
                    if (!waiting)
                    {
                        waiting = true;
                        // Times the glance to the next music event when it is no more than 3 s
                        // away; otherwise waits 2.25 s. For example, event at 12.0 and time 10.5
                        // gives 1.5 s.
                        float waitTime = MusicScript.MusicEventTime - MusicScript.Timetime;
                        if (!(waitTime <= 3f))
                        {
                            waitTime = 2.25f;
                        }
                        Invoke("Lookoverthere", waitTime);
                    }
                ++Halfrate;
                }
            }
            // Keeps the burning effect on the enemy as it falls.
            if (BurningBull_clone) BurningBull_clone.transform.position = myTransform.position;
        }
        else
        {
            ++Halfrate2;
        }
    }
	
	public virtual void BullInit()
	{
		// Random skin from index 1 to Bullskinlength - 1. After 30 calls it switches to the
		// resting skin and cancels any pending BullInit invokes.
		myRenderer.material = bullskins[UnityEngine.Random.Range(1,Bullskinlength)];
		initcount++;
		if(initcount >= 30)
		{
		renderer.material=bullskins[0];
		CancelInvoke("BullInit");
                
		}
	}
	
	public virtual void BullExit()
	{
		myRenderer.material=bullskins[UnityEngine.Random.Range(1,Bullskinlength)];
	}
	
	/// <summary>
	/// Starts the suction and the charge sound. Cancelling AudioFadeOut first keeps an earlier fade
	/// from lowering the new sound.
	/// </summary>
	public virtual void StartCharge()
	{
		Bullsuck_clone.particleEmitter.emit = true;
		CancelInvoke("AudioFadeOut");
		audio.volume=UnityEngine.Random.Range(0.9f,1.0f);
		audio.pitch=UnityEngine.Random.Range(1.0f,1.05f);
		audio.Play();
		if(!BullsIsHit)
		{
		// The shake starts 0.2 s before WaitForSnapShot. With flashwait 2 the shake begins at 1.8
		// s and the snapshot is scheduled at 2 s.
		Invoke("WaitForSnapShot",flashwait);
		Invoke("StartBullShake",flashwait-0.2f);
		MainLevelScript_Clone.InBullRange = MainLevelScript_Clone.InBullRange + 1;
		}
	}
	
	/// <summary>
	/// Delays the snapshot to the next music event when it is at most 3 s away, otherwise by 1 s.
	/// The control sound is scheduled for the same moment.
	/// </summary>
	public virtual void WaitForSnapShot()
	{
		float waitTime = MusicScript.MusicEventTime - MusicScript.Timetime;
		if(!(waitTime <= 3))
		{
		waitTime = 1.0f;
		}
		Invoke("SnapShot",waitTime);
		Invoke("ControlSound",waitTime);
		print("waittime" + waitTime);
	}
	
	/// <summary>
	/// Jitters the enemy every 0.05 s and starts the tension sound that leads up to the snapshot.
	/// </summary>
	public virtual void StartBullShake()
	{
		InvokeRepeating("BullShake",0,0.05f);
		SnapShotPreSound();
	}
	
	public virtual void StopBullShake()
	{
		MuteTensionSound();
		CancelInvoke("BullShake");
		AudioFadeOut();
	}
	
	/// <summary>
	/// Each 0.1 s step lowers volume by 0.1 and pitch by 0.03 until volume reaches 0, then stops.
	/// From volume 0.95 that is 10 steps, about one second, with pitch down 0.3.
	/// </summary>
	public virtual void AudioFadeOut()
	{
		if(!(audio.volume > 0))
		{
		audio.volume = 0;
		audio.Stop();
		}
		else
		{
		audio.volume = audio.volume - 0.1f;
		audio.pitch = audio.pitch - 0.03f;
		Invoke("AudioFadeOut",0.1f);
		}
	}
	
	public virtual void BullShake()
	{
		// Only in state 1; each axis is set within ±0.1 of oriPos, so the enemy shakes around its
		// starting point and keeps its z.
		if(state == 1)
		{
		Vector3 positionX = myTransform.position;
		positionX.x = oriPos.x+UnityEngine.Random.Range(-0.1f,0.1f);
		myTransform.position = positionX;
		Vector3 positionY = myTransform.position;
		positionY.y = oriPos.y+UnityEngine.Random.Range(-0.1f,0.1f);
		myTransform.position = positionY;
		}
	}
	
	public virtual void ControlSound()
	{
		// Plays only with a locked character in range, no other control sound present, and state
		// not 2. The tag check works because PlayControlSound tags its object "controlsound".
		if(GluddleCloontje && !(ldist >= range)&& (GameObject.FindGameObjectsWithTag("controlsound").Length < 1)&& state != 2)
		{
			// Range(1.0, 1.0) always yields pitch 1.0.
			PlayControlSound(ControlSounds[UnityEngine.Random.Range(0,Controlsoundlength)],UnityEngine.Random.Range(1.0f,1.0f),UnityEngine.Random.Range(0.25f,0.3f));
			Invoke("BlinkFase2",BlinkSpeed);
		}
	}
	
	public virtual void SnapShotPreSound()
	{
		print("SnapShotPreSound");
		PlayTensionSound(SnapShotPreSoundfile,1.0f,0.7f);
	}
	
	/// <summary>
	/// Runs at the end of a charge. It stops the suction and shaking, then red-eyes the character
	/// if it is clear of the launchpad and portals.
	/// </summary>
	public virtual void SnapShot()
	{
		bool isTrue = true;
		if(state == 1)
		{
			Bullsuck_clone.particleEmitter.emit = false;
			ParticleAttractor_Script_Clone.DieParticlesDie();
			StopBullShake();
			if (GluddleCloontje && !MainLevelScript_Clone.InPortal && !MainLevelScript_Clone.gluddleRoto)
			{
				// A character within 2 units of the launchpad, the orange portal or the blue
				// portal is spared. Positions are compared at z = 10, and the blue-portal check
				// uses the static GluddlePos.
				int nearLaunchpadOrPortal = 0;
                GameObject spot = Launchpad2;
				Vector3 position = new Vector3(spot.transform.position.x, spot.transform.position.y, 10f);
				if (Vector3.Distance(GluddleCloontje.transform.position, position) <= 2f)
				{
					nearLaunchpadOrPortal = 1;
				}
				else if (ThereArePortals)
				{
					spot = GameObject.Find("Portal_Orange");
					position = new Vector3(spot.transform.position.x, spot.transform.position.y, 10f);
					if (Vector3.Distance(GluddleCloontje.transform.position, position) <= 2f)
					{
						nearLaunchpadOrPortal = 1;
					}
					else
					{
						spot = GameObject.Find("Portal_Blue");
						position = new Vector3(spot.transform.position.x, spot.transform.position.y, 10f);
                    if (Vector3.Distance(GluddleScript.GluddlePos, position) <= 2f)
						{
							nearLaunchpadOrPortal = 1;
						}
					}
				}
				if (nearLaunchpadOrPortal == 0)
				{
					GluddleScript gluddle = (GluddleScript)GluddleCloontje.gameObject.GetComponent(typeof(GluddleScript));
					// An already red-eyed or frozen character, or one that has moved out of range,
					// is not hit again.
					if (!gluddle.RedEye && !gluddle.Freeze && !(ldist >= range))
					{
						PlaySnapshotSound(SnapshotSounds[UnityEngine.Random.Range(0,SnapshotSoundsLength)],UnityEngine.Random.Range(0.9f,1.1f),UnityEngine.Random.Range(0.3f,0.4f));
						myRenderer.material = bullskins[5];
						Invoke("BlinkFase2",BlinkSpeed);
						Vector3 flashPosition = new Vector3(myTransform.position.x, myTransform.position.y, 5f);
						ParticleAnimator flash = (ParticleAnimator)Instantiate(Flash, flashPosition, Quaternion.identity);
						this.Bullsuck_clone.particleEmitter.emit = false;
						this.ParticleAttractor_Script_Clone.DieParticlesDie();
						// A landed snapshot clears the shared in-range count outright instead of
						// decrementing it.
						this.MainLevelScript_Clone.InBullRange = 0;
                    // Pickup 2 makes the character take the flash and sound with no further
                    // effect.
                    if (gluddle.Pickup == 2)
						{
							print("hahaha flash but no effect!");
						}
						else
					{
						if (MainLevelScript_Clone.CamLaunchpadCenter == isTrue && !MainLevelScript_Clone.pinch)
						{
							MainLevelScript_Clone.CamWaitTrue();
							MainLevelScript_Clone.Invoke("ReturnToInnocence", 0.1f);
							if (MainLevelScript_Clone.DramaticZoomInAllowed)
							{
								MainLevelScript_Clone.DramaticZoom();
							}
						}
						if (!gluddle.GluddleGlued)
						{
							// The freeze line is parented to this enemy, so it is destroyed with
							// it and with the children removed when the enemy is hit.
							LineRenderer lineRenderer = (LineRenderer)MonoBehaviour.Instantiate(FreezeLine, new Vector3(-100f, -100f, 15f), Quaternion.identity);
							lineRenderer.transform.parent = this.gameObject.transform;
							lineRenderer.SetPosition(0, myTransform.position);
							lineRenderer.SetPosition(1, GluddleScript.GluddlePos);
						}
						gluddle.RedEye = true;
						gluddle.StartRedEye();
						// Recorded so a later hit on this enemy can release the character with
						// UnRedEye.
						TrophyList.Add(gluddle.gameObject);
						if (!MainLevelScript_Clone.gluddleRoto)
						{
							// A new character is spawned unless the level script reports
							// gluddleRoto.
							StartCoroutine(MainLevelScript_Clone.SpawnGluddle());
						}
						PlayBullSound(GluddleRedEyeSounds[UnityEngine.Random.Range(0,Gluddleredeyelength)],UnityEngine.Random.Range(0.9f,1.1f),UnityEngine.Random.Range(0.3f,0.4f));
						Invoke("BullCynismSound",1.0f);
					}
					}
				}
			}
		}
		// Runs whether or not the snapshot landed; ChargeReset one second later clears charge so
		// Update can start another cycle.
		target = null;
		Invoke("ChargeReset",1);
	}
	
	public virtual void ChargeReset()
	{
		charge = false;
		target = null;
		CancelInvoke("SnapShotPreSound");
	}
	
	public virtual void ZoomOut()
	{
	}
	
	public virtual void Lookoverthere()
	{
		// While LookatPlayer is set by BullCynismSound, the idle look offset is kept unchanged.
		if(!LookatPlayer)
		{
		tx = UnityEngine.Random.Range(-3.0f,3.0f);
		ty = UnityEngine.Random.Range(-3.0f,3.0f);
		tz = UnityEngine.Random.Range(-3.0f,3.0f);
		}
		
		// Range(0, 8) returns 0 to 7, so with no target there is a 1-in-8 idle blink. Its sound is
		// skipped if two snapshot sounds already exist.
		if(!target && UnityEngine.Random.Range(0,8) == 0)
		{
		if((GameObject.FindGameObjectsWithTag("snapshotsound").Length)<2)
		{
		PlaySnapshotSound(SnapshotSounds[UnityEngine.Random.Range(0,SnapshotSoundsLength)],UnityEngine.Random.Range(0.9f,1.1f),UnityEngine.Random.Range(0.2f,0.3f));
		}
		myRenderer.material = bullskins[5];
		Invoke("BlinkFase2",BlinkSpeed);
		}
		// Clears waiting so Update can schedule the next glance.
		Invoke("ResetWaiting",1.0f);
	}
	
	/// <summary>
	/// The blink runs on materials 5, 6, 7, 6, 5 and then 0. Each step lasts BlinkSpeed (0.08 s)
	/// except 7, which holds five times as long (0.4 s).
	/// </summary>
	public virtual void BlinkFase2()
	{
		myRenderer.material = bullskins[6];
		Invoke("BlinkFase3",BlinkSpeed);
	}
		
	public virtual void BlinkFase3()
	{
		myRenderer.material = bullskins[7];
		Invoke("BlinkFase4",BlinkSpeed * 5);
	}
	
	public virtual void BlinkFase4()
	{
		myRenderer.material = bullskins[6];
		Invoke("BlinkFase5",BlinkSpeed);
	}
	
	public virtual void BlinkFase5()
	{
		myRenderer.material = bullskins[5];
		Invoke("Unblink",BlinkSpeed);
	}

	public virtual void Unblink() => myRenderer.material = bullskins[0];

    public virtual void NegativeBull() => myRenderer.material = bullskins[8];

    public virtual void PositiveBull() => myRenderer.material = bullskins[0];

    public virtual void OnCollisionExit(Collision other)
	{
		// Collisions with "stalker"-tagged objects are ignored.
		if(!(other.gameObject.CompareTag("stalker")))
		{
		if((other.gameObject.CompareTag("gluddle")) && MainLevelScript_Clone.DramaticZoomInAllowed)
		{
		 MainLevelScript_Clone.DramaticZoom();
		}
		
		bool offScreenX = false;
		bool offScreenY = false;
		// The enemy counts as off screen past -100 or 1060 on x and -100 or 740 on y, each scaled
		// by hcalc or vcalc. The method returns only when both axes are out; being off on just one
		// axis still counts as a hit.
		Vector3 screenPoint = Camera.main.WorldToScreenPoint(myTransform.position);
		if(screenPoint.x < -100f*MainLevelScript_Clone.hcalc || !(screenPoint.x <= 1060f*MainLevelScript_Clone.hcalc) )
		{
		print("Bull Hit but X outside Screen!");
		offScreenX = true;
		}
		else
		{
		print("Bull Hit X on Screen!");
		}
		
		if(screenPoint.y < -100f*MainLevelScript_Clone.vcalc || !(screenPoint.y <= 740f*MainLevelScript_Clone.vcalc) )
		{
		print("Bull Hit but Y outside Screen!");
		offScreenY = true;
		}
		else
		{
		print("Bull Hit Y on Screen!");
		}
		
		if(offScreenX && offScreenY != false)
		{
		print("Bull completely off screen!");
		return;
		}
		
		if(!BullParticles)
		{
		
		// First hit: state is still 1 during this call, because StateWait switches to 2 only 0.5 s
		// later. So the state-2 branch below runs only on a later collision.
		if(state == 1)
		{
		musicScript.MusicState = 3;
		Bullsuck_clone.particleEmitter.emit = false;
		ParticleAttractor_Script_Clone.DieParticlesDie();
		BullsIsHit = true;
		// Removes children such as freeze lines, then releases every captured character that still
		// exists.
		foreach(Transform child in myTransform)
		{
		Destroy(child.gameObject);
		}
		
		foreach(GameObject trophy in TrophyList)
		{
		if(trophy.gameObject != null)
		{
		GluddleScript gluddle = (GluddleScript)trophy.GetComponent(typeof(GluddleScript));
		gluddle.UnRedEye();
		}
		}
		
		// Gravity lets the hit enemy fall, unless the scene has an object named "AntiGravity".
		if(!UnityEngine.GameObject.Find("AntiGravity"))
		{
		myRigidbody.useGravity = true;
		}
		else
		{
		Debug.Log("There is AntiGravity so Bull no gravity Bull");
		}
		
		float pitch = 1.0f;
		// The flag skips the sound if one started within the last 0.6 s; pitch then stays 1.0 and
		// the burning effect uses it.
		if(!bullsoundalreadyplaying)
		{
		bullsoundalreadyplaying = true;
		// Pitch rises with size: 7 or more gives 0.9-1.0, 5 up to 7 gives 0.8-0.9, below 5 gives
		// 0.7-0.8.
		if((oriSize >= 7))
		{
		pitch = UnityEngine.Random.Range(0.9f,1.0f);
		PlayBullSound(BullSounds[UnityEngine.Random.Range(0,BullSoundslength)],pitch,UnityEngine.Random.Range(0.2f,0.3f));
		}
		else
		{
		if(!(oriSize >= 5))
		{
		pitch = UnityEngine.Random.Range(0.7f,0.8f);
		PlayBullSound(BullSounds[UnityEngine.Random.Range(0,BullSoundslength)],pitch,UnityEngine.Random.Range(0.2f,0.3f));
		}
		else
		{
		pitch = UnityEngine.Random.Range(0.8f,0.9f);
		PlayBullSound(BullSounds[UnityEngine.Random.Range(0,BullSoundslength)],pitch,UnityEngine.Random.Range(0.2f,0.3f));
					}
				}
			}
			Invoke("StateWait",0.5f);
			// With a static camera, no timed destruction is scheduled here; only a state-2
			// collision destroys the enemy.
			if(!MainLevelScript_Clone.StaticCamera)
			{
			Invoke("Destroymenow",3);
			}
			if (!BurningBull_clone)
			{
				Vector3 burnPosition = new Vector3(myTransform.position.x, myTransform.position.y, 10f);
				BurningBull_clone = (ParticleAnimator)Instantiate(this.BurningBull, burnPosition, Quaternion.identity);
				BurningBull_clone.audio.pitch = pitch;
			}
			// Throttles the level's excited sound to at most once per second per enemy.
			if(!excitesoundflag)
			{
			this.MainLevelScript_Clone.PlayExcitedSound();
			excitesoundflag = true;
			Invoke("resetexciteflag",1);
			}
		}
		if(state == 2)
		{
			// A hit in state 2 bursts and destroys the enemy immediately, stopping the burning
			// effect first.
			BullParticles = true;
			Vector3 burstPosition = new Vector3(this.myTransform.position.x, this.myTransform.position.y, 10f);
			ParticleAnimator burst = (ParticleAnimator)Instantiate(this.bullburst, burstPosition, Quaternion.identity);
			AudioSource destroySound = (AudioSource)Instantiate(this.BullDestroy, burstPosition, Quaternion.identity);
			Vector3 flashPosition = new Vector3(this.myTransform.position.x, this.myTransform.position.y, 5f);
			ParticleAnimator flash = (ParticleAnimator)Instantiate(this.Flash, flashPosition, Quaternion.identity);
			this.BurningBull_clone.particleEmitter.emit = false;
			this.BurningBull_clone.audio.Stop();
			Destroy(gameObject);
		}
		}
		else
		{
		print("Prevented extra particles - bull already hit!");
		}
		}
	}
	
	/// <summary>
	/// Timed end of a hit enemy: burst, sound and flash, then self-destruction, and the shared
	/// in-range count is reset and recalculated. It expects BurningBull_clone to exist, which both
	/// hit paths create first.
	/// </summary>
	public virtual void Destroymenow()
	{
		BullParticles = true;
		Vector3 burstPosition = new Vector3(myTransform.position.x, myTransform.position.y, 10f);
		ParticleAnimator burst = (ParticleAnimator)Instantiate(bullburst, burstPosition, Quaternion.identity);
		AudioSource destroySound = (AudioSource)Instantiate(BullDestroy, burstPosition, Quaternion.identity);
		Vector3 flashPosition = new Vector3(myTransform.position.x, myTransform.position.y, 5f);
		ParticleAnimator flash = (ParticleAnimator)Instantiate(Flash, flashPosition, Quaternion.identity);
		BurningBull_clone.particleEmitter.emit = false;
		BurningBull_clone.audio.Stop();
		Destroy(gameObject);
		MainLevelScript_Clone.InBullRange = 0;
		MainLevelScript_Clone.CalculateBullRange();
	}
	
	/// <summary>
	/// Same hit handling as a collision, except that there is no screen check and children and
	/// trophies are left alone. The in-range count is cleared, the sound ignores
	/// bullsoundalreadyplaying, and Destroymenow is always scheduled.
	/// </summary>
	public virtual void GetHitByABullet()
	{
		if(!BullParticles)
		{
		if(state == 1)
		{
		musicScript.MusicState = 3;
		MainLevelScript_Clone.InBullRange = 0;
		Bullsuck_clone.particleEmitter.emit = false;
		ParticleAttractor_Script_Clone.DieParticlesDie();
		BullsIsHit = true;
		if(!UnityEngine.GameObject.Find("AntiGravity"))
		{
		myRigidbody.useGravity = true;
		}
		else
		{
		Debug.Log("There is AntiGravity so Bull no gravity Bull");
		}
		
		float pitch = 1.0f;
		if(!(oriSize >= 7))
		{
		if(!(oriSize >= 5))
		{
		pitch = UnityEngine.Random.Range(0.7f,0.8f);
		PlayBullSound(BullSounds[UnityEngine.Random.Range(0,BullSoundslength)],pitch,UnityEngine.Random.Range(0.2f,0.3f));
		}
		else
		{
		pitch = UnityEngine.Random.Range(0.8f,0.9f);
		PlayBullSound(BullSounds[UnityEngine.Random.Range(0,BullSoundslength)],pitch,UnityEngine.Random.Range(0.2f,0.3f));
		}
		}
		else
		{
		pitch = UnityEngine.Random.Range(0.9f,1.0f);
		PlayBullSound(BullSounds[UnityEngine.Random.Range(0,BullSoundslength)],pitch,UnityEngine.Random.Range(0.2f,0.3f));
		}
		Invoke("StateWait",0.5f);
		Invoke("Destroymenow",3);
		if(!BurningBull_clone)
		{
		Vector3 burnPosition = new Vector3(this.myTransform.position.x, this.myTransform.position.y, 10f);
		this.BurningBull_clone = (ParticleAnimator)Instantiate(this.BurningBull, burnPosition, Quaternion.identity);
		this.BurningBull_clone.audio.pitch = pitch;
		}
		if(!excitesoundflag)
		{
		this.MainLevelScript_Clone.PlayExcitedSound();
		excitesoundflag = true;
		Invoke("resetexciteflag",1);
		}
		}
		if(state == 2)
		{
			BullParticles = true;
			Vector3 burstPosition = new Vector3(this.myTransform.position.x, this.myTransform.position.y, 10f);
			ParticleAnimator burst = (ParticleAnimator)Instantiate(this.bullburst, burstPosition, Quaternion.identity);
			AudioSource destroySound = (AudioSource)Instantiate(this.BullDestroy, burstPosition, Quaternion.identity);
			Vector3 flashPosition = new Vector3(this.myTransform.position.x, this.myTransform.position.y, 5f);
			ParticleAnimator flash = (ParticleAnimator)Instantiate(this.Flash, flashPosition, Quaternion.identity);
			this.BurningBull_clone.particleEmitter.emit = false;
			this.BurningBull_clone.audio.Stop();
			Destroy(gameObject);
		}
		}
		else
		{
		print("Prevented extra particles - bull already hit!");
		}
	}
	
	public virtual void OnDestroy()
	{
		AudioSource destroySound;
		// If the enemy was burning, spawns a separate destruction sound tagged "BullDestroy" at
		// (0, 0, 10) and stops the burning effect.
		if(BurningBull_clone)
		{
		destroySound = ( AudioSource )  ((Component)Instantiate(BullDestroy, new Vector3(0,0,10),Quaternion.identity)).GetComponent("AudioSource");
		destroySound.gameObject.tag = "BullDestroy";
		BurningBull_clone.particleEmitter.emit = false; 
		BurningBull_clone.audio.Stop();
		}
		
		// Lets the level check for completion whenever an enemy is removed, as long as a Launchpad
		// object is still found.
		GameObject launchpad = GameObject.Find("Launchpad");
		if(launchpad)
		{
		MainLevelScript mainLevelScript = (MainLevelScript)launchpad.GetComponent(typeof(MainLevelScript));
		mainLevelScript.CheckEndLevel();
		}
	}
	
	public virtual void StateWait()
	{
		state = 2;
	}
	
	public virtual void ResetSkin()
	{
		myRenderer.material = bullskins[0];
	}
	
	public virtual void StartGrow()
	{
		InvokeRepeating("Grow",0.01f,0.01f);
	}
	
	/// <summary>
	/// Every 0.01 s adds 0.1 to each axis until x reaches oriSize, then sets all three axes to
	/// oriSize and stops. From scale 0 to oriSize 4 that is 40 ticks.
	/// </summary>
	public virtual void Grow()
	{
		print("grow!");
		if(!(myTransform.localScale.x >= oriSize))
		{
		Vector3 scaleX = myTransform.localScale;
		scaleX.x = myTransform.localScale.x + 0.1f;
		myTransform.localScale = scaleX;
		Vector3 scaleY = myTransform.localScale;
		scaleY.y = myTransform.localScale.y + 0.1f;
		myTransform.localScale = scaleY;
		Vector3 scaleZ = myTransform.localScale;
		scaleZ.z = myTransform.localScale.z + 0.1f;
		myTransform.localScale = scaleZ;
		}
		else
		{
		Vector3 scaleX = myTransform.localScale;
		scaleX.x = oriSize;
		myTransform.localScale = scaleX;
		Vector3 scaleY = myTransform.localScale;
		scaleY.y = oriSize;
		myTransform.localScale = scaleY;
		Vector3 scaleZ = myTransform.localScale;
		scaleZ.z = oriSize;
		myTransform.localScale = scaleZ;
		CancelInvoke("Grow");
		}
	}
	
	public virtual void resetexciteflag()
	{
		excitesoundflag = false;
	}
	
	/// <summary>
	/// Reschedules itself every 0.35 s for the enemy's lifetime, so ldist can lag the character by
	/// up to that long.
	/// </summary>
	public virtual void DistCheck()
	{
		ldist = Vector3.Distance(myTransform.position, GluddleScript.GluddlePos);
		Invoke("DistCheck",0.35f);
	}
	
	public virtual void BullCynismSound()
	{
		// Also holds the current idle look direction for 0.4 s by setting LookatPlayer.
		PlayControlSound(BullCynism[UnityEngine.Random.Range(0,BullCynismlength)],1.0f,UnityEngine.Random.Range(0.2f,0.25f));
		LookatPlayer = true;
		Invoke("LookatPlayerFalse",0.4f);
	}
	
	public virtual void LookatPlayerFalse()
	{
		LookatPlayer = false;
	}

    /// <summary>
    /// Plays a clip on a throwaway object removed 0.1 s after the clip ends;
    /// bullsoundalreadyplaying is cleared 0.6 s later.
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
        Destroy(soundObject, sound.length + 0.1f);
        Invoke("ResetBullsoundPlaying", 0.6f);
    }
	
	public virtual void ResetBullsoundPlaying()
	{
		bullsoundalreadyplaying = false;
	}
	
	public virtual void MuteTensionSound()
	{
		// Each tension sound is faded and destroyed after 1 s. FoundTension ends up on the last
		// one found, and FadeOut stops once that object is gone.
		GameObject[] tensionSounds = GameObject.FindGameObjectsWithTag("tensionsound");
		int i = 0;
		for (int length = tensionSounds.Length; i < length; i++)
		{
			FoundTension = tensionSounds[i];
			FadeOut();
			Destroy(tensionSounds[i], 1f);
		}
	}
	
	public virtual void FadeOut()
	{
		if(FoundTension)
		{
		// Lowers the volume by 0.05 every 0.1 s. The loop keeps running at zero volume until the
		// object is destroyed.
		if(!(FoundTension.audio.volume <= 0))
		{
		FoundTension.audio.volume = FoundTension.audio.volume - 0.05f;
		}
		Invoke("FadeOut",0.1f);
		}
	}
	
	public virtual void PlayTensionSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		print("PlayTensionSound");
		// Refreshes MusicScript's long-layer flag first; no tension sound plays over the long
		// layer, and at most one exists at a time.
		musicScript.IsLongLayerPlaying();
		if(!musicScript.LongLayerIsPlaying)
		{
		if((GameObject.FindGameObjectsWithTag("tensionsound").Length<1))
		{
		GameObject soundObject = new GameObject("Tensionsound");
		AudioSource audioSource = (AudioSource)soundObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		audioSource.volume = randomVolume;
		// Setting a component's tag sets its GameObject's tag, which is what
		// FindGameObjectsWithTag counts.
		audioSource.tag = "tensionsound";
		audioSource.priority = 100;
		audioSource.Play();
		Destroy(soundObject,sound.length + 0.01f);
		}
		else
		{
		print("do not play tensionsound because it's already playing");
		}
		}
		else
		{
		print ("LongLayer is Playing");
		}
	}
	
	public virtual void PlayControlSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject soundObject = new GameObject("Temporary GameObject (Sound)");
		AudioSource audioSource = (AudioSource)soundObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		audioSource.pitch = randomPitch;
		audioSource.volume = randomVolume;
		// The tag lets ControlSound skip starting a second control sound while one exists.
		soundObject.tag = "controlsound";
		audioSource.priority = 50;
		audioSource.Play();
		Destroy(soundObject,sound.length + 0.1f);
	}
	
	public virtual void PlaySnapshotSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject soundObject = new GameObject("Temporary GameObject (Sound)");
		AudioSource audioSource = (AudioSource)soundObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		// Placed at the enemy's x and y with Doppler off and a wide spread. The "snapshotsound"
		// tag lets Lookoverthere cap idle snapshot sounds at two.
		audioSource.dopplerLevel = 0;
		audioSource.spread = 100;
		audioSource.minDistance = 6f;
		audioSource.pitch = randomPitch;
		audioSource.volume = randomVolume;
		Vector3 positionX = soundObject.transform.position;
		positionX.x = myTransform.position.x;
		soundObject.transform.position = positionX;
		Vector3 positionY = soundObject.transform.position;
		positionY.y = myTransform.position.y;
		soundObject.transform.position = positionY;
		soundObject.tag = "snapshotsound";
		audioSource.priority = 50;
		audioSource.Play();
		Destroy(soundObject, sound.length + 0.1f);
	}
}
