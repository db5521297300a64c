/*
 * Drives a bull enemy that watches for the player's gluddle, charges when it comes within range
 * and, after a delay timed to the music, flashes it into a red-eye state. Start caches components
 * and derives range and flashwait; Update then runs every second frame once Perform is cleared,
 * moves the bull along its waypoint path, picks a target and starts a charge. The charge runs as a
 * chain of timed Invoke calls: StartCharge, StartBullShake, WaitForSnapShot, SnapShot with
 * ControlSound, then ChargeReset. A collision or bullet hit moves state from 1 to 2 after half a
 * second, and a later hit or the Destroymenow timer explodes the bull. These steps share the
 * charge, target, state and BullsIsHit flags and MainLevelScript's InBullRange counter, and sounds
 * play from temporary tagged objects whose tags are counted to limit overlap.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ESbullScript : MonoBehaviour
{
    public bool Perform;

    public ParticleAnimator bullburst;

    /// <summary>
    /// Life state: 1 while active, set to 2 by StateWait half a second after a hit. In state 2,
    /// Update's tracking, BullShake and ControlSound stand down, and the next hit destroys the
    /// bull.
    /// </summary>
    public int state;

    public int followstate;

    /// <summary>
    /// Skin materials by index. 0 is the normal look, 5, 6 and 7 are the blink frames, and 8 is
    /// NegativeBull's look. BullInit picks randomly from index 1 upward, so the array needs at
    /// least nine entries for every skin method to work.
    /// </summary>
    public Material[] bullskins;

    public AudioClip[] BullSounds;

    /// <summary>
    /// Set when a hit sound starts in OnCollisionExit and cleared 0.6 seconds after PlayBullSound,
    /// so rapid repeated collisions play only one bull sound.
    /// </summary>
    public bool bullsoundalreadyplaying;

    public AudioClip[] GluddleRedEyeSounds;

    /// <summary>
    /// Seconds between blink frames; Start sets it to 0.08, overriding any inspector value.
    /// </summary>
    public float BlinkSpeed;

    public bool LookAtPlayer;

    public float oriSize;

    public Vector3 oriPos;

    /// <summary>
    /// Distance to GluddleScript.GluddlePos, refreshed every 0.35 seconds by DistCheck and compared
    /// against range.
    /// </summary>
    public float ldist;

    public GameObject FoundTension;

    /// <summary>
    /// True from the start of a charge until ChargeReset, one second after SnapShot; it stops
    /// Update from starting a second, overlapping charge.
    /// </summary>
    public bool charge;

    public AudioClip[] ChargeSounds;

    public AudioClip[] ControlSounds;

    public AudioClip[] BullCynism;

    public AudioClip[] SnapshotSounds;

    public AudioClip SnapShotPreSoundfile;

    public Transform target;

    /// <summary>
    /// Blocks Update from scheduling another Lookoverthere while one is pending; ResetWaiting
    /// clears it.
    /// </summary>
    public bool waiting;

    /// <summary>
    /// Random gaze offsets set by Lookoverthere. The idle look point is the bull's position plus tx
    /// and ty, three units toward negative z.
    /// </summary>
    public float tx;

    public float ty;

    public float tz;

    public int initcount;

    /// <summary>
    /// Marks that the cancel branch in Update has already run, so it runs once each time the target
    /// is lost rather than on every tick.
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
    /// Frame toggle. On one frame Update increments it; on the next frame Update resets it and runs
    /// its logic, so tracking runs every second frame.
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
    /// Set on the first hit. It blocks new charges in Update and the snapshot scheduling in
    /// StartCharge.
    /// </summary>
    public bool BullsIsHit;

    /// <summary>
    /// Set once the bull explodes; any later hit then only prints a message instead of spawning
    /// more effects.
    /// </summary>
    public bool BullParticles;

    public int SnapshotSoundsLength;

    public int Bullskinlength;

    public int Controlsoundlength;

    public int Gluddleredeyelength;

    public int BullSoundslength;

    public int BullCynismlength;

    /// <summary>
    /// Waypoint ends computed in Awake, mirrored around the starting position by horizontalDist and
    /// verticalDist, both at z 10.
    /// </summary>
    private Vector3 pointB;

    private Vector3 pointA;

    public bool Waypoint = true;

    public float speed = 0.2f;

    public float horizontalDist;

    public float verticalDist;

    /// <summary>
    /// Capture radius from Start: 6 plus half of oriSize plus rangeMod, never below 0.
    /// </summary>
    public float range;

    /// <summary>
    /// Delay from charge start to WaitForSnapShot: 2 plus flashMod, never below 0.
    /// </summary>
    public float flashwait;

    public float rangeMod;

    public float flashMod;

    public bool InRange;

    public bool ThereArePortals;

    public LineRenderer FreezeLine;

    /// <summary>
    /// Gluddles this bull has put into red eye; a collision hit calls UnRedEye on each of them.
    /// </summary>
    public System.Collections.ArrayList TrophyList;

    private Transform myTransform;

    private Renderer myRenderer;

    private Rigidbody myRigidbody;

    public void Start()
    {
        Perform = true;
        transform.rotation = Quaternion.Euler(0, 90, 0);
        bullsoundalreadyplaying = false;
        myTransform = transform;
        myRenderer = renderer;
        myRigidbody = rigidbody;
        waiting = true;
        // waiting starts true, so the idle gaze waits half a second before its first
        // Lookoverthere.
        Invoke("ResetWaiting", 0.5f);
        // DistCheck reschedules itself every 0.35 seconds. Until it first runs, ldist keeps its
        // initial value, which at the default 0 counts as in range.
        Invoke("DistCheck", 1.5f);
        initcount = 0;
        BlinkSpeed = 0.08f;
        excitesoundflag = false;
        if (GameObject.Find("Portal_Orange") != null) ThereArePortals = true;
        // Array lengths are cached once here, and every random index pick later uses these cached
        // counts.
        Chargesoundslength = ChargeSounds.Length;
        Bullskinlength = bullskins.Length;
        SnapshotSoundsLength = SnapshotSounds.Length;
        Controlsoundlength = ControlSounds.Length;
        Gluddleredeyelength = GluddleRedEyeSounds.Length;
        BullSoundslength = BullSounds.Length;
        BullCynismlength = BullCynism.Length;
        // oriSize is the target scale for Grow, chooses the suck effect and the hit pitch, and
        // feeds range. oriPos is the centre that BullShake jitters around.
        oriSize = myTransform.localScale.x;
        oriPos = myTransform.position;
        // The clamp keeps flashwait at 0 or more; for example, flashMod -3 becomes -2, giving
        // flashwait 0.
        if ((flashMod < -2f)) flashMod = -2f;
        flashwait = 2f + flashMod;
        // Clamping rangeMod to minus the base keeps range at 0 or more. For oriSize 4 the base is
        // 8, so rangeMod 0 gives range 8, and rangeMod -10 is clamped to -8, giving 0.
        if ((rangeMod < (6f + oriSize / 2f) * -1)) rangeMod = (6f + oriSize / 2f) * -1;
        range = 6f + oriSize / 2f + rangeMod;
        // A GameObject named Launchpad with a MainLevelScript, and a main camera with a
        // MusicScript, must exist when Start runs; later code uses both without null checks.
        Launchpad2 = GameObject.Find("Launchpad");
        MainLevelScript_Clone = (MainLevelScript) Launchpad2.GetComponent(typeof(MainLevelScript));
        thislevel = MainLevelScript_Clone.thislevel;
        musicScript = (MusicScript) Camera.main.GetComponent(typeof(MusicScript));
        charge = false;
        doNothingCapture = false;
        var suckPosition = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
        // Suck effect by size: oriSize below 5 uses Bullsuck, 5 up to 7 uses Bullsuck3, and 7 or
        // more uses Bullsuck4.
        if ((oriSize < 7)) if ((oriSize < 5)) Bullsuck_clone = (ParticleAnimator) Instantiate(Bullsuck, suckPosition, Quaternion.identity); else Bullsuck_clone = (ParticleAnimator) Instantiate(Bullsuck3, suckPosition, Quaternion.identity); else Bullsuck_clone = (ParticleAnimator) Instantiate(Bullsuck4, suckPosition, Quaternion.identity);
        ParticleAttractor_Script_Clone = (ParticleAttractor_Script) Bullsuck_clone.GetComponent(typeof(ParticleAttractor_Script));
        // The attractor pulls the particles toward this bull at its start position; emission stays
        // off until StartCharge.
        ParticleAttractor_Script_Clone.target = gameObject;
        ParticleAttractor_Script_Clone.targetpos = oriPos;
        Bullsuck_clone.particleEmitter.emit = false;
        BullsIsHit = false;
        TrophyList = new System.Collections.ArrayList();
    }

    public void Awake()
    {
        // Awake runs before Start, so state is 1 from the first frame and the waypoint ends are
        // based on the placed position.
        myTransform = transform;
        state = 1;
        followstate = 1;
        if (Waypoint)
        {
            pointA = new Vector3(myTransform.position.x + horizontalDist, myTransform.position.y + verticalDist, 10f);
            pointB = new Vector3(myTransform.position.x - horizontalDist, myTransform.position.y - verticalDist, 10f);
        }

        // Here Perform still has its serialized value, because Start only sets it true later.
        if (Perform) myTransform.rotation = Quaternion.Euler(0, 180, 0);
    }

    public void ResetWaiting()
    {
        waiting = false;
    }

    public void ResetSkinner()
    {
        renderer.material.mainTextureScale = new Vector2(1, 1);
        MonoBehaviour.print("reset");
    }

    public void Update()
    {
        var isTrue = true;
        if (Perform)
        {
            // While Perform is true the bull only spins about its x axis at 80 degrees per second.
            // Start sets Perform true and nothing in this class clears it, so the tracking branch
            // runs only after other code sets it false.
            transform.rotation = Quaternion.Euler(Time.time * 80, 90, 0);
        }
        else if ((Halfrate2 == 1))
        {
            Halfrate2 = 0;
            if ((state == 1))
            {
                // Hunting needs a live gluddle, a level state other than 1, and a bull that has
                // not been hit.
                if (MainLevelScript_Clone.gluddleClone && (MainLevelScript_Clone.state != 1) && !BullsIsHit)
                {
                    if (doNothingCapture) doNothingCapture = false;
                    // In range means ldist below range. A charge starts only on the first tick in
                    // range, and charge stays set until ChargeReset.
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
                    else
                    {
                        if (InRange) InRange = false;
                    }
                }
                else if (!doNothingCapture)
                {
                    // Abandons any charge in progress. It stops the shake and its sound, the
                    // particles and every pending step of the snapshot chain, and takes this
                    // bull's count back out of InBullRange without going below 0.
                    charge = false;
                    target = null;
                    StopBullShake();
                    Bullsuck_clone.particleEmitter.emit = false;
                    ParticleAttractor_Script_Clone.DieParticlesDie();
                    CancelInvoke("WaitForSnapShot");
                    CancelInvoke("SnapShotPreSound");
                    CancelInvoke("StartBullShake");
                    if ((MainLevelScript_Clone.InBullRange > 0)) MainLevelScript_Clone.InBullRange = MainLevelScript_Clone.InBullRange - 1;
                    doNothingCapture = true;
                }

                if (Waypoint)
                {
                    // PingPong runs from 0 to 1 and back on the music clock. With speed 0.2 at
                    // Timetime 7 the input is 1.4, folded to 0.6, so the bull sits 60 percent of
                    // the way from pointA to pointB.
                    var lerpValue = Mathf.PingPong(MusicScript.Timetime * speed, 1f);
                    myTransform.position = Vector3.Lerp(pointA, pointB, lerpValue);
                    // While charging, the particles follow the moving bull instead of its start
                    // position.
                    if (Bullsuck_clone.particleEmitter.emit == isTrue) ParticleAttractor_Script_Clone.targetpos = myTransform.position;
                }

                if (target)
                {
                    var targetRotation = Quaternion.LookRotation(target.position - myTransform.position);
                    // Turns toward the target three times faster than the idle gaze below.
                    myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, MainLevelScript.DeltaTime * 6f);
                }
                else
                {
                    var lookRotation = Quaternion.LookRotation(new Vector3(myTransform.position.x + tx, myTransform.position.y + ty,
                                                                        myTransform.position.z - 3) - myTransform.position);
                    myTransform.rotation = Quaternion.Slerp(myTransform.rotation, lookRotation, MainLevelScript.DeltaTime * 2f);
                    if (!waiting)
                    {
                        waiting = true;
                        // Waits until just after the next music event so gaze changes fall on the
                        // beat. For example, an event at 10.5 with the clock at 10.0 gives 0.6
                        // seconds; any wait over 3 seconds becomes 2.25.
                        var waitTime = MusicScript.MusicEventTime - MusicScript.Timetime + 0.1f;
                        if ((waitTime > 3)) waitTime = 2.25f;
                        Invoke("Lookoverthere", waitTime);
                    }

                    Halfrate++;
                }
            }

            // Keeps the burning effect on the bull while it falls after a hit.
            if (BurningBull_clone) BurningBull_clone.transform.position = myTransform.position;
        }
        else
        {
            Halfrate2++;
        }
    }
    public void BullInit()
    {
        // Random.Range with ints excludes the top, so the pick runs from index 1 to the last skin.
        // After 30 calls the normal skin returns and any repeating schedule of BullInit is
        // cancelled.
        myRenderer.material = bullskins[UnityEngine.Random.Range(1, Bullskinlength)];
        initcount++;
        if ((initcount >= 30))
        {
            renderer.material = bullskins[0];
            CancelInvoke("BullInit");
        }
    }
    public void BullExit()
    {
        myRenderer.material = bullskins[UnityEngine.Random.Range(1, Bullskinlength)];
    }
    public void StartCharge()
    {
        // Cancelling AudioFadeOut stops a fade left over from an earlier StopBullShake from
        // cutting into this charge sound on the same AudioSource.
        Bullsuck_clone.particleEmitter.emit = true;
        CancelInvoke("AudioFadeOut");
        audio.volume = UnityEngine.Random.Range(0.9f, 1f);
        audio.pitch = UnityEngine.Random.Range(1f, 1.05f);
        audio.Play();
        if (!BullsIsHit)
        {
            // The shake starts 0.2 seconds before WaitForSnapShot; with flashwait 2 they run at
            // 1.8 and 2.0 seconds. InBullRange is raised here, then lowered by Update's cancel
            // branch or reset to 0 by SnapShot.
            Invoke("WaitForSnapShot", flashwait);
            Invoke("StartBullShake", flashwait - 0.2f);
            MainLevelScript_Clone.InBullRange = MainLevelScript_Clone.InBullRange + 1;
        }
    }
    public void WaitForSnapShot()
    {
        // The snapshot lands on the next music event, and a wait over 3 seconds is cut to 1.
        // ControlSound fires at the same moment, so its sound and blink can play even when
        // SnapShot captures nothing.
        var waitTime = MusicScript.MusicEventTime - MusicScript.Timetime;
        if ((waitTime > 3f)) waitTime = 1f;
        Invoke("SnapShot", waitTime);
        Invoke("ControlSound", waitTime);
        MonoBehaviour.print("waittime" + waitTime);
    }
    public void StartBullShake()
    {
        // Jitters every 0.05 seconds until StopBullShake cancels it; the tension sound starts at
        // the same time.
        InvokeRepeating("BullShake", 0, 0.05f);
        SnapShotPreSound();
    }
    public void StopBullShake()
    {
        MuteTensionSound();
        CancelInvoke("BullShake");
        AudioFadeOut();
    }

    public void AudioFadeOut()
    {
        // Each 0.1-second step lowers volume by 0.1 and pitch by 0.03 until volume reaches 0, then
        // stops the source. From volume 1 this takes about ten steps, roughly a second, and takes
        // about 0.3 off the pitch.
        if (!(audio.volume > 0))
        {
            audio.volume = 0;
            audio.Stop();
        }
        else
        {
            audio.volume = audio.volume - 0.1f;
            audio.pitch = audio.pitch - 0.03f;
            Invoke("AudioFadeOut", 0.1f);
        }
    }
    public void BullShake()
    {
        // Offsets x and y by up to 0.1 around oriPos, not the current waypoint position. It does
        // nothing once state is 2, so a falling bull is not pulled back.
        if ((state == 1))
        {
            var positionX = myTransform.position;
            positionX.x = oriPos.x + UnityEngine.Random.Range(-0.1f, 0.1f);
            myTransform.position = positionX;
            var positionY = myTransform.position;
            positionY.y = oriPos.y + UnityEngine.Random.Range(-0.1f, 0.1f);
            myTransform.position = positionY;
        }
    }

    public void ControlSound()
    {
        // Needs a recorded gluddle still within range, no other control sound alive and a bull not
        // yet in state 2. Random.Range(1f, 1f) is always 1, so the pitch is fixed.
        if (GluddleCloontje && !(ldist >= range) && ((GameObject.FindGameObjectsWithTag("controlsound").Length < 1) && (state != 2)))
        {
            PlayControlSound(ControlSounds[UnityEngine.Random.Range(0, Controlsoundlength)], UnityEngine.Random.Range(1f, 1f), UnityEngine.Random.Range(0.25f, 0.3f));
            Invoke("BlinkFase2", BlinkSpeed);
        }
    }

    public void SnapShotPreSound()
    {
        MonoBehaviour.print("SnapShotPreSound");
        PlayTensionSound(SnapShotPreSoundfile, 1f, 0.7f);
    }

    public void SnapShot()
    {
        var isTrue = true;
        // Only an active bull can capture, and the charge effects stop whether or not the capture
        // succeeds.
        if (state == 1)
        {
            Bullsuck_clone.particleEmitter.emit = false;
            ParticleAttractor_Script_Clone.DieParticlesDie();
            StopBullShake();
            // No capture while the gluddle is in a portal or in the rotation state.
            if (GluddleCloontje && !MainLevelScript_Clone.InPortal && !MainLevelScript_Clone.gluddleRoto)
            {
                // A gluddle within 2 units of the launchpad or of either portal is protected; each
                // of those positions is measured with z set to 10.
                var nearLaunchpadOrPortal = 0;
                var launchpadPosition = new Vector3(Launchpad2.transform.position.x, Launchpad2.transform.position.y, 10f);
                if ((Vector3.Distance(GluddleCloontje.transform.position, launchpadPosition) <= 2f)) nearLaunchpadOrPortal = 1;
                else
                {
                    if (ThereArePortals)
                    {
                        var orangePortal = GameObject.Find("Portal_Orange");
                        var orangePosition = new Vector3(orangePortal.transform.position.x, orangePortal.transform.position.y, 10f);
                        if ((Vector3.Distance(GluddleCloontje.transform.position, orangePosition) <= 2f)) nearLaunchpadOrPortal = 1;
                        else
                        {
                            var bluePortal = GameObject.Find("Portal_Blue");
                            var bluePosition = new Vector3(bluePortal.transform.position.x, bluePortal.transform.position.y, 10f);
                            // The blue portal check measures from the static
                            // GluddleScript.GluddlePos, while the other two measure from the
                            // gluddle's transform.
                            if ((Vector3.Distance(GluddleScript.GluddlePos, bluePosition) <= 2f)) nearLaunchpadOrPortal = 1;
                        }
                    }
                }

                if ((nearLaunchpadOrPortal == 0))
                {
                    var gluddle = (GluddleScript) GluddleCloontje.GetComponent(typeof(GluddleScript));
                    // A gluddle already in red eye, or frozen, or out of range by the latest
                    // DistCheck is left alone.
                    if (!gluddle.RedEye)
                        if (!gluddle.Freeze)
                            if (!(ldist >= range))
                            {
                                PlaySnapshotSound(SnapshotSounds[UnityEngine.Random.Range(0, SnapshotSoundsLength)],
                                                  UnityEngine.Random.Range(0.9f, 1.1f), UnityEngine.Random.Range(0.3f, 0.4f));
                                // Sets the first blink frame and starts the blink chain.
                                myRenderer.material = bullskins[5];
                                Invoke("BlinkFase2", BlinkSpeed);
                                var flashPosition = new Vector3(myTransform.position.x, myTransform.position.y, 5f);
                                var flash = (ParticleAnimator) Instantiate(Flash, flashPosition, Quaternion.identity);
                                Bullsuck_clone.particleEmitter.emit = false;
                                ParticleAttractor_Script_Clone.DieParticlesDie();
                                // Clears the level's in-range count outright instead of
                                // decrementing it.
                                MainLevelScript_Clone.InBullRange = 0;
                                // A Pickup value of 2 makes the gluddle immune: the flash shows
                                // but nothing is applied.
                                if ((gluddle.Pickup == 2)) MonoBehaviour.print("hahaha flash but no effect!");
                                else
                                {
                                    if ((MainLevelScript_Clone.CamLaunchpadCenter == isTrue) && !MainLevelScript_Clone.pinch)
                                    {
                                        MainLevelScript_Clone.CamWaitTrue();
                                        MainLevelScript_Clone.Invoke("ReturnToInnocence", 0.1f);
                                        if ((MainLevelScript_Clone.DramaticZoomInAllowed)) MainLevelScript_Clone.DramaticZoom();
                                    }

                                    if (!gluddle.GluddleGlued)
                                    {
                                        // The freeze line is parented to the bull, so the child
                                        // cleanup in OnCollisionExit removes it when the bull is
                                        // hit.
                                        var lineRenderer = (LineRenderer) Instantiate(FreezeLine, new Vector3(-100, -100, 15), Quaternion.identity);
                                        lineRenderer.transform.parent = gameObject.transform;
                                        lineRenderer.SetPosition(0, transform.position);
                                        lineRenderer.SetPosition(1, GluddleScript.GluddlePos);
                                    }

                                    gluddle.RedEye = true;
                                    gluddle.StartRedEye();
                                    // Recorded so that a later collision hit can undo the red eye.
                                    TrophyList.Add(gluddle.gameObject);
                                    // Requests a new gluddle, unless the rotation state is set.
                                    if (!MainLevelScript_Clone.gluddleRoto) StartCoroutine(MainLevelScript_Clone.SpawnGluddle());
                                    PlayBullSound(GluddleRedEyeSounds[UnityEngine.Random.Range(0, Gluddleredeyelength)],
                                                  UnityEngine.Random.Range(0.9f, 1.1f),
                                                  UnityEngine.Random.Range(0.3f, 0.4f));
                                    Invoke("BullCynismSound", 1);
                                }
                            }
                }
            }
        }

        // Runs in every case, even when nothing was captured. ChargeReset one second later lets
        // Update start the next charge if the gluddle is still in range.
        target = null;
        Invoke("ChargeReset", 1);
    }

    public void ChargeReset()
    {
        charge = false;
        target = null;
        CancelInvoke("SnapShotPreSound");
    }

    public void ZoomOut()
    {
    }

    public void Lookoverthere()
    {
        // While LookatPlayer is set, for 0.4 seconds after BullCynismSound, the previous offsets
        // are kept.
        if (!LookatPlayer)
        {
            tx = UnityEngine.Random.Range(-3f, 3f);
            ty = UnityEngine.Random.Range(-3f, 3f);
            tz = UnityEngine.Random.Range(-3f, 3f);
        }

        // An idle bull blinks with a one-in-eight chance, since Random.Range(0, 8) gives 0 to 7.
        // The sound is skipped if two snapshot sounds are already alive, but the blink still
        // plays.
        if (!target)
            if ((UnityEngine.Random.Range(0, 8) == 0))
            {
                if ((GameObject.FindGameObjectsWithTag("snapshotsound").Length < 2))
                    PlaySnapshotSound(SnapshotSounds[UnityEngine.Random.Range(0, SnapshotSoundsLength)], UnityEngine.Random.Range(0.9f, 1.1f),
                                      UnityEngine.Random.Range(0.2f, 0.3f));
                myRenderer.material = bullskins[5];
                Invoke("BlinkFase2", BlinkSpeed);
            }

        // Clearing waiting after a second lets Update schedule the next look.
        Invoke("ResetWaiting", 1);
    }

    public void BlinkFase2()
    {
        // Blink frames run 5, 6, 7, 6, 5, then back to 0. With BlinkSpeed 0.08, skin 6 appears at
        // 0.08 s and 7 at 0.16 s, held until 0.56 s. Then 6 shows, 5 at 0.64 s, and the normal
        // skin at 0.72 s.
        myRenderer.material = bullskins[6];
        Invoke("BlinkFase3", BlinkSpeed);
    }

    public void BlinkFase3()
    {
        myRenderer.material = bullskins[7];
        // The widest frame is held for five blink steps.
        Invoke("BlinkFase4", BlinkSpeed * 5);
    }

    public void BlinkFase4()
    {
        myRenderer.material = bullskins[6];
        Invoke("BlinkFase5", BlinkSpeed);
    }

    public void BlinkFase5()
    {
        myRenderer.material = bullskins[5];
        Invoke("Unblink", BlinkSpeed);
    }

    public void Unblink()
    {
        myRenderer.material = bullskins[0];
    }

    public void NegativeBull()
    {
        myRenderer.material = bullskins[8];
    }

    public void PositiveBull()
    {
        myRenderer.material = bullskins[0];
    }

    public void OnCollisionExit(Collision other)
    {
        // Collisions with stalker-tagged objects are ignored entirely.
        if (!other.gameObject.CompareTag("stalker"))
        {
            if ((other.gameObject.CompareTag("gluddle")) && (MainLevelScript_Clone.DramaticZoomInAllowed)) MainLevelScript_Clone.DramaticZoom();
            var offScreenX = false;
            var offScreenY = false;
            // The hit is ignored only if x and y are both outside a margin scaled by hcalc and
            // vcalc: x outside -100 to 1060 times hcalc, and y outside -100 to 740 times vcalc.
            var screenPoint = Camera.main.WorldToScreenPoint(myTransform.position);
            if ((screenPoint.x < -100 * MainLevelScript_Clone.hcalc) || !(screenPoint.x <= 1060 * MainLevelScript_Clone.hcalc))
            {
                MonoBehaviour.print("Bull Hit but X outside Screen!");
                offScreenX = true;
            }
            else
            {
                MonoBehaviour.print("Bull Hit X on Screen!");
            }

            if ((screenPoint.y < -100 * MainLevelScript_Clone.vcalc) || !(screenPoint.y <= 740 * MainLevelScript_Clone.vcalc))
            {
                MonoBehaviour.print("Bull Hit but Y outside Screen!");
                offScreenY = true;
            }
            else
            {
                MonoBehaviour.print("Bull Hit Y on Screen!");
            }

            if ((offScreenX != false) && (offScreenY != false)) MonoBehaviour.print("Bull completely off screen!");
            else
            {
                // BullParticles is set once the bull has exploded, so further collisions only
                // print.
                if (!BullParticles)
                {
                    if ((state == 1))
                    {
                        musicScript.MusicState = 3;
                        Bullsuck_clone.particleEmitter.emit = false;
                        ParticleAttractor_Script_Clone.DieParticlesDie();
                        // BullsIsHit stops Update from starting further charges.
                        BullsIsHit = true;
                        // Destroy takes effect at the end of the frame, so the loop still walks
                        // every child. This removes the freeze lines that SnapShot attached.
                        var children = UnityRuntimeServices.GetEnumerator(transform);
                        while ((children.MoveNext()))
                        {
                            var child = (UnityEngine.Transform) children.Current;
                            Destroy(child.gameObject);
                            UnityRuntimeServices.Update(children, child);
                        }

                        var trophies = UnityRuntimeServices.GetEnumerator(TrophyList);
                        while ((trophies.MoveNext()))
                        {
                            var trophy = (UnityEngine.GameObject) trophies.Current;
                            // Each gluddle this bull captured leaves its red-eye state.
                            if ((trophy.gameObject != null))
                            {
                                var gluddle = (GluddleScript) trophy.GetComponent(typeof(GluddleScript));
                                UnityRuntimeServices.Update(trophies, trophy);
                                gluddle.UnRedEye();
                            }
                        }

                        // The bull falls under gravity unless the scene has an AntiGravity object.
                        if (!GameObject.Find("AntiGravity")) myRigidbody.useGravity = true;
                        else MonoBehaviour.print("There is AntiGravity so Bull no gravity Bull");
                        var pitch = 1f;
                        // Smaller bulls sound lower: oriSize below 5 picks pitch 0.7 to 0.8, 5 up
                        // to 7 picks 0.8 to 0.9, and 7 or more picks 0.9 to 1. The burning effect
                        // below reuses this pitch, which stays 1 when the sound is skipped.
                        if (!bullsoundalreadyplaying)
                        {
                            bullsoundalreadyplaying = true;
                            if ((oriSize < 7))
                            {
                                if ((oriSize < 5))
                                {
                                    pitch = UnityEngine.Random.Range(0.7f, 0.8f);
                                    PlayBullSound(BullSounds[UnityEngine.Random.Range(0, BullSoundslength)], pitch,
                                                  UnityEngine.Random.Range(0.2f, 0.3f));
                                }
                                else
                                {
                                    pitch = UnityEngine.Random.Range(0.8f, 0.9f);
                                    PlayBullSound(BullSounds[UnityEngine.Random.Range(0, BullSoundslength)], pitch,
                                                  UnityEngine.Random.Range(0.2f, 0.3f));
                                }
                            }
                            else
                            {
                                pitch = UnityEngine.Random.Range(0.9f, 1f);
                                PlayBullSound(BullSounds[UnityEngine.Random.Range(0, BullSoundslength)], pitch, UnityEngine.Random.Range(0.2f, 0.3f));
                            }
                        }

                        // After 0.5 seconds state becomes 2, so the next collision explodes the
                        // bull. Without a static camera, Destroymenow explodes it after 3 seconds
                        // anyway.
                        Invoke("StateWait", 0.5f);
                        if (!MainLevelScript_Clone.StaticCamera) Invoke("Destroymenow", 3);
                        if (!BurningBull_clone)
                        {
                            var burnPosition = new Vector3(myTransform.position.x, myTransform.position.y, 10f);
                            BurningBull_clone = (ParticleAnimator) Instantiate(BurningBull, burnPosition, Quaternion.identity);
                            BurningBull_clone.audio.pitch = pitch;
                        }

                        // The excited sound plays at most once per second across repeated hits.
                        if (!excitesoundflag)
                        {
                            MainLevelScript_Clone.PlayExcitedSound();
                            excitesoundflag = true;
                            Invoke("resetexciteflag", 1);
                        }
                    }

                    // Second hit: burst and destroy sound at z 10, a flash at z 5 in front, then
                    // the bull is destroyed. BurningBull_clone must exist here, which the state-1
                    // hit path ensures.
                    if ((state == 2))
                    {
                        BullParticles = true;
                        var burstPosition = new Vector3(myTransform.position.x, myTransform.position.y, 10f);
                        var burst = (ParticleAnimator) Instantiate(bullburst, burstPosition, Quaternion.identity);
                        var destroySound = (AudioSource) Instantiate(BullDestroy, burstPosition, Quaternion.identity);
                        var flashPosition = new Vector3(myTransform.position.x, myTransform.position.y, 5f);
                        var flash = (ParticleAnimator) Instantiate(Flash, flashPosition, Quaternion.identity);
                        BurningBull_clone.particleEmitter.emit = false;
                        BurningBull_clone.audio.Stop();
                        Destroy(gameObject);
                    }
                }
                else
                {
                    MonoBehaviour.print("Prevented extra particles - bull already hit!");
                }
            }
        }
    }

    public void Destroymenow()
    {
        // Same explosion as a second hit, followed by clearing InBullRange and asking the level to
        // recount it.
        BullParticles = true;
        var burstPosition = new Vector3(myTransform.position.x, myTransform.position.y, 10f);
        var burst = (ParticleAnimator) Instantiate(bullburst, burstPosition, Quaternion.identity);
        var destroySound = (AudioSource) Instantiate(BullDestroy, burstPosition, Quaternion.identity);
        var flashPosition = new Vector3(myTransform.position.x, myTransform.position.y, 5f);
        var flash = (ParticleAnimator) Instantiate(Flash, flashPosition, Quaternion.identity);
        BurningBull_clone.particleEmitter.emit = false;
        BurningBull_clone.audio.Stop();
        Destroy(gameObject);
        MainLevelScript_Clone.InBullRange = 0;
        MainLevelScript_Clone.CalculateBullRange();
    }

    public void GetHitByABullet()
    {
        // Bullet hits follow the collision path without the screen check, child cleanup, trophy
        // release or sound guard, and they always schedule Destroymenow.
        if (!BullParticles)
        {
            if ((state == 1))
            {
                musicScript.MusicState = 3;
                MainLevelScript_Clone.InBullRange = 0;
                Bullsuck_clone.particleEmitter.emit = false;
                ParticleAttractor_Script_Clone.DieParticlesDie();
                BullsIsHit = true;
                if (!GameObject.Find("AntiGravity")) myRigidbody.useGravity = true;
                else MonoBehaviour.print("There is AntiGravity so Bull no gravity Bull");
                var pitch = 1f;
                if ((oriSize < 7))
                {
                    if ((oriSize < 5))
                    {
                        pitch = UnityEngine.Random.Range(0.7f, 0.8f);
                        PlayBullSound(BullSounds[UnityEngine.Random.Range(0, BullSoundslength)], pitch, UnityEngine.Random.Range(0.2f, 0.3f));
                    }
                    else
                    {
                        pitch = UnityEngine.Random.Range(0.8f, 0.9f);
                        PlayBullSound(BullSounds[UnityEngine.Random.Range(0, BullSoundslength)], pitch, UnityEngine.Random.Range(0.2f, 0.3f));
                    }
                }
                else
                {
                    pitch = UnityEngine.Random.Range(0.9f, 1f);
                    PlayBullSound(BullSounds[UnityEngine.Random.Range(0, BullSoundslength)], pitch, UnityEngine.Random.Range(0.2f, 0.3f));
                }

                Invoke("StateWait", 0.5f);
                Invoke("Destroymenow", 3);
                if (!BurningBull_clone)
                {
                    var burnPosition = new Vector3(myTransform.position.x, myTransform.position.y, 10f);
                    BurningBull_clone = (ParticleAnimator) Instantiate(BurningBull, burnPosition, Quaternion.identity);
                    BurningBull_clone.audio.pitch = pitch;
                }

                if (!excitesoundflag)
                {
                    MainLevelScript_Clone.PlayExcitedSound();
                    excitesoundflag = true;
                    Invoke("resetexciteflag", 1);
                }
            }

            if ((state == 2))
            {
                BullParticles = true;
                var burstPosition = new Vector3(myTransform.position.x, myTransform.position.y, 10f);
                var burst = (ParticleAnimator) Instantiate(bullburst, burstPosition, Quaternion.identity);
                var destroySound = (AudioSource) Instantiate(BullDestroy, burstPosition, Quaternion.identity);
                var flashPosition = new Vector3(myTransform.position.x, myTransform.position.y, 5f);
                var flash = (ParticleAnimator) Instantiate(Flash, flashPosition, Quaternion.identity);
                BurningBull_clone.particleEmitter.emit = false;
                BurningBull_clone.audio.Stop();
                Destroy(gameObject);
            }
        }
        else
        {
            MonoBehaviour.print("Prevented extra particles - bull already hit!");
        }
    }

    public void OnDestroy()
    {
        // A bull that burned gets a separate destroy sound at (0, 0, 10), tagged BullDestroy. Its
        // burning effect, which was instantiated without a parent, is stopped here.
        if (BurningBull_clone)
        {
            var destroySound = (AudioSource) Instantiate(BullDestroy, new Vector3(0, 0, 10), Quaternion.identity);
            destroySound.gameObject.tag = "BullDestroy";
            BurningBull_clone.particleEmitter.emit = false;
            BurningBull_clone.audio.Stop();
        }

        // Every destruction of a bull lets the level check whether it has ended.
        var launchpad = GameObject.Find("Launchpad");
        if (launchpad)
        {
            var mainLevelScript = (MainLevelScript) launchpad.GetComponent(typeof(MainLevelScript));
            mainLevelScript.CheckEndLevel();
        }
    }

    public void StateWait()
    {
        state = 2;
    }

    public void ResetSkin()
    {
        myRenderer.material = bullskins[0];
    }

    public void StartGrow()
    {
        InvokeRepeating("Grow", 0.01f, 0.01f);
    }

    public void Grow()
    {
        MonoBehaviour.print("grow!");
        // Adds 0.1 to each axis per call until x reaches oriSize, then snaps all three axes to
        // oriSize and stops repeating. Growing from scale 0 to oriSize 4 takes about 40 calls.
        if (!(myTransform.localScale.x >= oriSize))
        {
            var scaleX = myTransform.localScale;
            scaleX.x = myTransform.localScale.x + 0.1f;
            myTransform.localScale = scaleX;
            var scaleY = myTransform.localScale;
            scaleY.y = myTransform.localScale.y + 0.1f;
            myTransform.localScale = scaleY;
            var scaleZ = myTransform.localScale;
            scaleZ.z = myTransform.localScale.z + 0.1f;
            myTransform.localScale = scaleZ;
        }
        else
        {
            var scaleX = myTransform.localScale;
            scaleX.x = oriSize;
            myTransform.localScale = scaleX;
            var scaleY = myTransform.localScale;
            scaleY.y = oriSize;
            myTransform.localScale = scaleY;
            var scaleZ = myTransform.localScale;
            scaleZ.z = oriSize;
            myTransform.localScale = scaleZ;
            CancelInvoke("Grow");
        }
    }

    public void resetexciteflag()
    {
        excitesoundflag = false;
    }

    public void DistCheck()
    {
        // Reschedules itself, so it runs every 0.35 seconds for the bull's whole life.
        ldist = Vector3.Distance(myTransform.position, GluddleScript.GluddlePos);
        Invoke("DistCheck", 0.35f);
    }

    public void BullCynismSound()
    {
        PlayControlSound(BullCynism[UnityEngine.Random.Range(0, BullCynismlength)], 1, UnityEngine.Random.Range(0.2f, 0.25f));
        // Holding LookatPlayer for 0.4 seconds keeps Lookoverthere from changing the gaze offsets
        // during the taunt.
        LookatPlayer = true;
        Invoke("LookatPlayerFalse", 0.4f);
    }

    public void LookatPlayerFalse()
    {
        LookatPlayer = false;
    }

    public void PlayBullSound(AudioClip sound, float randomPitch, float randomVolume)
    {
        // Each sound gets its own GameObject, destroyed 0.1 seconds after the clip length.
        // Priority 1 is near the top, since lower values mean higher priority in Unity.
        var soundObject = new GameObject("Temporary GameObject (Sound)");
        var audioSource = (AudioSource) soundObject.AddComponent(typeof(AudioSource));
        audioSource.clip = sound;
        audioSource.pitch = randomPitch;
        audioSource.volume = randomVolume;
        audioSource.priority = 1;
        audioSource.Play();
        Destroy(soundObject, sound.length + 0.1f);
        // Allows the next hit sound in OnCollisionExit after 0.6 seconds.
        Invoke("ResetBullsoundPlaying", 0.6f);
    }

    public void ResetBullsoundPlaying()
    {
        bullsoundalreadyplaying = false;
    }

    public void MuteTensionSound()
    {
        // Each tension object is faded and then destroyed after one second. FoundTension holds the
        // last one found, and FadeOut stops once that object is destroyed and compares equal to
        // null.
        var tensionSounds = GameObject.FindGameObjectsWithTag("tensionsound");
        for (var i = 0; (i < tensionSounds.Length); i++)
        {
            FoundTension = tensionSounds[i];
            FadeOut();
            Destroy(tensionSounds[i], 1);
        }
    }

    public void FadeOut()
    {
        if (FoundTension)
        {
            // Takes 0.05 off the volume every 0.1 seconds, so in the one second before destruction
            // the volume drops by about 0.5.
            if (!(FoundTension.audio.volume <= 0)) FoundTension.audio.volume = FoundTension.audio.volume - 0.05f;
            Invoke("FadeOut", 0.1f);
        }
    }

    public void PlayTensionSound(AudioClip sound, float randomPitch, float randomVolume)
    {
        MonoBehaviour.print("PlayTensionSound");
        // Refreshes LongLayerIsPlaying first. The tension sound is skipped while that music layer
        // plays or while another tension sound exists.
        musicScript.IsLongLayerPlaying();
        if ((musicScript.LongLayerIsPlaying == false))
            if ((GameObject.FindGameObjectsWithTag("tensionsound").Length < 1))
            {
                var soundObject = new GameObject("Tensionsound");
                var audioSource = (AudioSource) soundObject.AddComponent(typeof(AudioSource));
                audioSource.clip = sound;
                audioSource.volume = randomVolume;
                // Setting a component's tag sets its GameObject's tag, which the check above and
                // MuteTensionSound look for.
                audioSource.tag = "tensionsound";
                audioSource.priority = 100;
                audioSource.Play();
                Destroy(soundObject, sound.length + 0.01f);
            }
            else MonoBehaviour.print("do not play tensionsound because it's already playing");
        else MonoBehaviour.print("LongLayer is Playing");
    }

    public void PlayControlSound(AudioClip sound, float randomPitch, float randomVolume)
    {
        var soundObject = new GameObject("Temporary GameObject (Sound)");
        var audioSource = (AudioSource) soundObject.AddComponent(typeof(AudioSource));
        audioSource.clip = sound;
        audioSource.pitch = randomPitch;
        audioSource.volume = randomVolume;
        // The tag lets ControlSound refuse to start a second control sound while this one is
        // alive.
        soundObject.tag = "controlsound";
        audioSource.priority = 50;
        audioSource.Play();
        Destroy(soundObject, sound.length + 0.1f);
    }

    public void PlaySnapshotSound(AudioClip sound, float randomPitch, float randomVolume)
    {
        var soundObject = new GameObject("Temporary GameObject (Sound)");
        var audioSource = (AudioSource) soundObject.AddComponent(typeof(AudioSource));
        audioSource.clip = sound;
        audioSource.dopplerLevel = 0;
        audioSource.spread = 100;
        audioSource.minDistance = 6f;
        audioSource.pitch = randomPitch;
        audioSource.volume = randomVolume;
        // Placed at the bull's x and y (z stays 0), with no doppler, a wide spread and a 6-unit
        // minimum distance. The tag lets Lookoverthere cap these sounds at two.
        var positionX = soundObject.transform.position;
        positionX.x = myTransform.position.x;
        soundObject.transform.position = positionX;
        var positionY = soundObject.transform.position;
        positionY.y = myTransform.position.y;
        soundObject.transform.position = positionY;
        soundObject.tag = "snapshotsound";
        audioSource.priority = 50;
        audioSource.Play();
        Destroy(soundObject, sound.length + 0.1f);
    }
}
