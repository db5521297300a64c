/*
 * Drives a launched gluddle: its spin, squash on impact, bounce and voice sounds, gluing to glue
 * balls, the red-eye freeze and the regrow after a portal. Awake caches components and the
 * MainLevelScript on the "Launchpad" object. Start shrinks the body, and StartBobble grows it back
 * by re-invoking itself before playing a greeting. The collision callbacks move the static
 * GluddleSoundlevel, which selects bounce clips, and they publish speed and position through
 * static fields such as GluddlePos, which GlueBallScript reads. Gluing passes back and forth with
 * GlueBallScript, which blocks re-gluing through CantGlue and ToggleCantGlue.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class GluddleScript : MonoBehaviour
{
    /// <summary>
    /// GluddleRotateSounds plays only when this is 3; Start sets it to 1.
    /// </summary>
    public int gluddleState;

    public AudioClip[] BounceSounds;

    public int BounceSoundssize;

    public AudioClip[] RandomSounds;

    public int RandomSoundsLength;

    public int RotateSoundsLength;

    public AudioClip[] RotateSounds;

    /// <summary>
    /// Index into gluddleSkins: the normal skin is at this index, the hit skin at +7 and the
    /// red-eye skin at +14, so the array must reach gluddleIdentity + 14.
    /// </summary>
    public int gluddleIdentity;

    public Material[] gluddleSkins;

    public Vector3 RotateSpeed;

    public bool Freeze;

    public bool GluddleLaunch;

    public bool Float;

    /// <summary>
    /// Full size taken from localScale.x in Start before the shrink; StartBobble, RestoreSize and
    /// Grow all grow back to it.
    /// </summary>
    public float oriSize;

    /// <summary>
    /// Delay before ResetGluddleSkin restores the normal skin after a hit; it starts at 0.3 and is
    /// re-drawn from 0.2-0.4 on each reset.
    /// </summary>
    public float resettimer;

    public bool GluddleRotator;

    public float GluddleRotatorVol;

    /// <summary>
    /// Grow applies this velocity and RotationBeforePortal once the body is back at full size.
    /// </summary>
    public Vector3 VeloBeforePortal;

    public Quaternion RotationBeforePortal;

    public bool GluddleGlued;

    public bool RedEye;

    public MusicScript musicScript;

    /// <summary>
    /// MusicScript.Timetime of the previous collision exit, used to measure the spacing between
    /// bounces.
    /// </summary>
    public float GluddleTimer;

    [NonSerialized]
    public static int GluddleSoundlevel;

    [NonSerialized]
    public static int Gluddlevelo;

    public bool GluddleStuck;

    /// <summary>
    /// Exclusive upper bound for picking a bounce clip, derived from Smax and capped at the last
    /// clip index.
    /// </summary>
    public int Smax2;

    public float Smax;

    [NonSerialized]
    public static bool GluddleVisible;

    public bool nearCatch;

    public int oinow;

    public BullsEyeScript BullsEyeScript;

    private Transform myTransform;

    private Renderer myRenderer;

    private Rigidbody myRigidbody;

    [NonSerialized]
    public static Vector3 GluddlePos;

    public GameObject MyFiller;

    public GameObject Launchpad2;

    public MainLevelScript MainLevelScript_Clone;

    public int Pickup;

    public int Halfrate;

    /// <summary>
    /// Index of a repeated greeting after it has been moved; StartBobble compares new picks against
    /// it.
    /// </summary>
    public int lastHelloSound;

    public bool InSpace;

    /// <summary>
    /// Runs before Start, so the cached components and MainLevelScript_Clone are ready for Start
    /// and for calls from other scripts. The lookup needs a scene object named "Launchpad" with a
    /// MainLevelScript.
    /// </summary>
    public virtual void Awake()
    {
        myTransform = transform;
        myRenderer = renderer;
        myRigidbody = rigidbody;
        GluddleLaunch = true;
        Float = false;
        RedEye = false;
        BounceSoundssize = BounceSounds.Length;
        RandomSoundsLength = RandomSounds.Length;
        RotateSoundsLength = RotateSounds.Length;
        nearCatch = false;
        GluddleGlued = false;
        Launchpad2 = GameObject.Find("Launchpad");
        MainLevelScript_Clone = (MainLevelScript) Launchpad2.GetComponent(typeof(MainLevelScript));
        if (MainLevelScript_Clone.InSpace)
        {
            InSpace = true;
        }
        resettimer = 0.3f;
    }

    public virtual void Start()
    {
        Freeze = false;
        RotateSpeed = new Vector3(0, 100, 0);
        GluddleLaunch = true;
        gluddleState = 1;
        GluddleStuck = false;
        oriSize = transform.localScale.x;
        musicScript = (MusicScript) Camera.main.GetComponent(typeof(MusicScript));
        GluddleTimer = Time.time;
        GluddleSoundlevel = 1;
        myRigidbody.maxAngularVelocity = 30;
        // Queued before the shrink below, but it runs 0.05 s later, so StartBobble sees the zeroed
        // x and y.
        Invoke("StartBobble", 0.05f);
        var localScale = myTransform.localScale;
        localScale.x = 0;
        myTransform.localScale = localScale;
        localScale = myTransform.localScale;
        localScale.y = 0;
        myTransform.localScale = localScale;
    }

    /// <summary>
    /// Grows x and y by 0.2 per call, rescheduled every 0.01 s, until x reaches oriSize; for an
    /// oriSize of 2 that takes about ten steps. The z scale is never changed.
    /// </summary>
    public virtual void StartBobble()
    {
        if (!(myTransform.localScale.x >= oriSize))
        {
            var localScale = myTransform.localScale;
            localScale.x = myTransform.localScale.x + 0.2f;
            myTransform.localScale = localScale;
            localScale = myTransform.localScale;
            localScale.y = myTransform.localScale.y + 0.2f;
            myTransform.localScale = localScale;
            Invoke("StartBobble", 0.01f);
            return;
        }
        // Picks one of the first 14 RandomSounds (0-13). A repeat of the last pick is moved: 0
        // becomes 9 and any other index goes up by one, so 13 becomes 14, which needs at least 15
        // clips.
        var helloSound = Random.Range(0, 14);
        if (helloSound == lastHelloSound)
        {
            if (helloSound == 0)
            {
                helloSound = 9;
                lastHelloSound = helloSound;
            }
            else if (helloSound == 14)
            {
                helloSound = 10;
                lastHelloSound = helloSound;
            }
            else
            {
                helloSound++;
                lastHelloSound = helloSound;
            }
        }
        PlayBounceSound(RandomSounds[helloSound], Random.Range(0.98f, 1.02f), Random.Range(0.15f, 0.18f));
    }

    /// <summary>
    /// Works in one of three modes. A moving gluddle (not frozen, not launching) spins and
    /// publishes its speed and position. A frozen gluddle that is not red-eyed turns slowly and
    /// reports zero speed. Otherwise only a red-eyed, unglued gluddle continues, and it pulses its
    /// size against the beat.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (!Freeze && !GluddleLaunch)
        {
            if (!GluddleGlued)
            {
                // The spin is skipped while glued, so the orientation that LookAt set toward the
                // glue ball is kept.
                myTransform.Rotate(0, RotateSpeed.y * MainLevelScript.DeltaTime * 2, 0);
            }
            Gluddlevelo = (int) (Mathf.Abs(myRigidbody.velocity.x) + Mathf.Abs(myRigidbody.velocity.y));
            GluddlePos = myTransform.position;
            return;
        }
        if (Freeze && !RedEye)
        {
            myTransform.Rotate(0, 20 * MainLevelScript.DeltaTime, 0);
            Gluddlevelo = 0;
            return;
        }
        if (!RedEye || GluddleGlued)
        {return;}
        // The body shrinks by 0.2 only while more than 0.55 remains before MusicScript's next
        // beat, and RestoreSize restores it 0.1-0.15 s later. Each qualifying step queues another
        // RestoreSize, but the size check there makes the extra calls do nothing.
        var timeToBeat = MusicScript.BeatTime - MusicScript.Timetime;
        if (timeToBeat <= 0.55f)
        {return;}
        var localScale = myTransform.localScale;
        localScale.x = oriSize - 0.2f;
        myTransform.localScale = localScale;
        localScale = myTransform.localScale;
        localScale.y = oriSize - 0.2f;
        myTransform.localScale = localScale;
        Invoke("RestoreSize", Random.Range(0.1f, 0.15f));
    }

    public virtual void RestoreSize()
    {
        if (!(myTransform.localScale.x >= oriSize))
        {
            var localScale = myTransform.localScale;
            localScale.x = oriSize;
            myTransform.localScale = localScale;
            localScale = myTransform.localScale;
            localScale.y = oriSize;
            myTransform.localScale = localScale;
        }
    }

    /// <summary>
    /// Contact with anything but a glue ball frees a glued gluddle first, so the bounce logic below
    /// sees it as unglued.
    /// </summary>
    public virtual void OnCollisionEnter(Collision other)
    {
        if (GluddleGlued && other.gameObject.name != "GlueBall")
        {
            UnGlueGluddleByCollide();
        }
        if (!RedEye)
        {
            if (GluddleSoundlevel > 120)
            {
                GluddleSoundlevel = 120;
            }
            else if (GluddleSoundlevel < 0)
            {
                GluddleSoundlevel = 0;
            }
            // Shows the hit skin, which ResetGluddleSkin swaps back after resettimer seconds.
            myRenderer.material = gluddleSkins[gluddleIdentity + 7];
            Invoke("ResetGluddleSkin", resettimer);
            if (myRigidbody.useGravity && !GluddleGlued)
            {
                // The small upward impulse is signed against the current gravity, so the hop still
                // points away from the ground when gravity is flipped.
                float lift = 0;
                if (Physics.gravity.y <= 0)
                {
                    lift = 1.2f;
                }
                else
                {
                    lift = -1.2f;
                }
                myRigidbody.AddForce(Vector3.up * lift, ForceMode.Impulse);
                if (other.transform.name != "GlueBall")
                {
                    // Squash grows with impact speed. A relative speed of 10 gives 0.2, so x
                    // becomes 1.6 and y and z become 2.2; at 20 or more it caps at 0.4, giving 1.2
                    // and 2.4. The base of 2 matches the scale that OnCollisionExit restores.
                    var squash = other.relativeVelocity.magnitude / 50f;
                    if (squash > 0.4f)
                    {
                        squash = 0.4f;
                    }
                    var localScale = myTransform.localScale;
                    localScale.x = 2f - squash * 2;
                    myTransform.localScale = localScale;
                    localScale = myTransform.localScale;
                    localScale.y = 2f + squash;
                    myTransform.localScale = localScale;
                    localScale = myTransform.localScale;
                    localScale.z = 2f + squash;
                    myTransform.localScale = localScale;
                }
            }
        }
        // Every collision, red-eyed or not, adds shake in proportion to the last published speed:
        // a Gluddlevelo of 50 adds 0.01.
        var shake = Gluddlevelo * 0.0002f;
        print(shake);
        MainLevelScript.shakeInt += shake;
    }

    public virtual void OnCollisionExit(Collision other)
    {
        if (!RedEye)
        {
            // Resets to scale 2 on leaving anything but a spinner, so the squash is kept while
            // leaving a spinner.
            if (!GluddleGlued && other.transform.name != "Spinner")
            {
                var localScale = myTransform.localScale;
                localScale.x = 2;
                myTransform.localScale = localScale;
                localScale = myTransform.localScale;
                localScale.y = 2;
                myTransform.localScale = localScale;
                localScale = myTransform.localScale;
                localScale.z = 2;
                myTransform.localScale = localScale;
            }
            if (myRigidbody.useGravity)
            {
                // The gap since the last exit sets the level change: under 0.1 s adds 5, 0.1-0.25
                // s adds 1, and longer gaps subtract 10. Quick bouncing therefore widens the range
                // of bounce clips.
                if (!(MusicScript.Timetime - GluddleTimer > 0.1f))
                {
                    GluddleSoundlevel += 5;
                }
                else
                {
                    if (!(MusicScript.Timetime - GluddleTimer > 0.25f))
                    {
                        GluddleSoundlevel++;
                    }
                    else
                    {
                        GluddleSoundlevel -= 10;
                    }
                }
                GluddleTimer = MusicScript.Timetime;
                if (!MainLevelScript.GluddleExcited)
                {
                    // Maps the level to a clip bound: level 0 gives Smax2 6, level 60 gives 19,
                    // and level 120 gives 32, each capped at BounceSoundssize - 1. Random.Range(0,
                    // Smax2) excludes the bound, so the last clip is never picked.
                    Smax = 0.21666667f * GluddleSoundlevel;
                    Smax2 = (int) (Smax + 6);
                    if (Smax2 > BounceSoundssize - 1)
                    {
                        Smax2 = BounceSoundssize - 1;
                    }
                    // At low levels, about one bounce in 89 plays a random voice clip instead,
                    // because Random.Range(1, 90) has 89 integer outcomes.
                    var lowLevel = Smax2 < 8;
                    // A fast spin starts the rotate-sound loop unless one is already running,
                    // which GluddleRotator marks.
                    if (myRigidbody.angularVelocity.magnitude > 18)
                    {
                        if (!GluddleRotator)
                        {
                            GluddleRotatorVol = 0.25f;
                            GluddleRotateSounds();
                        }
                    }
                    else
                    {
                        if (lowLevel)
                        {
                            if (Random.Range(1, 90) == 10)
                            {
                                oinow = Random.Range(0, RandomSoundsLength);
                                PlayBounceSound(RandomSounds[oinow], Random.Range(0.98f, 1.02f), Random.Range(0.15f, 0.25f));
                            }
                            else
                            {
                                oinow = Random.Range(0, Smax2);
                                PlayBounceSound(BounceSounds[oinow], Random.Range(0.98f, 1.02f), Random.Range(0.2f, 0.3f));
                            }
                        }
                        else
                        {
                            oinow = Random.Range(0, Smax2);
                            PlayBounceSound(BounceSounds[oinow], Random.Range(0.98f, 1.02f), Random.Range(0.2f, 0.3f));
                        }
                    }
                }
            }
            // Counts the bounce for the level while the end menu is closed, whether or not a sound
            // played.
            if (!MainLevelScript_Clone.EndMenuToggle)
            {
                MainLevelScript.NumOfOis++;
            }
        }
    }

    public virtual void CalcGluddlePos()
    {
        // Unity's bool check on the Transform skips the write once the object has been destroyed.
        if (myTransform)
        {
            GluddlePos = myTransform.position;
        }
    }

    /// <summary>
    /// Called by GlueBallScript. Parenting to the ball makes the gluddle turn with the ball's
    /// LateUpdate rotation, and gravity and velocity are cleared first.
    /// </summary>
    public virtual void GlueGluddle(GameObject glueBall_clone)
    {
        myRigidbody.useGravity = false;
        myRigidbody.velocity = new Vector3(0, 0, 0);
        myTransform.parent = glueBall_clone.gameObject.transform;
        GluddleGlued = true;
    }

    /// <summary>
    /// Releases the gluddle with a push along its negative right axis after LookAt faces the glue
    /// ball. The strength is launchSpeed + angleBoost + the ball's jumpspeed, and nothing happens
    /// unless it is glued.
    /// </summary>
    public virtual void UnGlueGluddle(int launchSpeed)
    {
        if (GluddleGlued && myRigidbody)
        {
            myRigidbody.useGravity = true;
            myRigidbody.isKinematic = false;
            var glueBallScript = (GlueBallScript) transform.parent.GetComponent(typeof(GlueBallScript));
            myTransform.LookAt(transform.parent);
            float angleBoost = 0;
            float jumpspeed = glueBallScript.jumpspeed;
            // angleBoost follows the z angle only while it lies between 0 and 180, peaking at 90:
            // z 30 gives 30, z 150 gives 180 - 150 = 30, and z 200 gives 0.
            if (myTransform.eulerAngles.z > 0 && myTransform.eulerAngles.z < 180)
            {
                if (myTransform.eulerAngles.z > 90)
                {
                    angleBoost = myTransform.eulerAngles.z * -1f + 180f;
                }
                else
                {
                    angleBoost = myTransform.eulerAngles.z;
                }
            }
            myRigidbody.AddRelativeForce(myTransform.right * (launchSpeed + angleBoost + jumpspeed) * -1f);
            // CantGlue stops the ball from catching the gluddle again at once, and ToggleCantGlue
            // clears it once the gluddle is more than 1 unit away. The ball is reached through
            // transform.parent, so this comes before the parent is cleared.
            glueBallScript.CantGlue = true;
            glueBallScript.ToggleCantGlue();
            myTransform.parent = null;
            GluddleGlued = false;
            // Only the gluddle that MainLevelScript tracks as gluddleClone clears the level's
            // glued flag.
            if (MainLevelScript_Clone.gluddleClone && myTransform == MainLevelScript_Clone.gluddleClone.transform)
            {
                MainLevelScript_Clone.GluddleGlued = false;
            }
        }
    }

    /// <summary>
    /// Same release as UnGlueGluddle, but with a fixed 700 push before unparenting and jumpspeed
    /// after it. It also raises the level's GluddleJustUnglued for 0.25 s.
    /// </summary>
    public virtual void UnGlueGluddleByCollide()
    {
        if (!GluddleGlued || !myRigidbody)
        {return;}
        myRigidbody.useGravity = true;
        myRigidbody.isKinematic = false;
        myTransform.LookAt(transform.parent);
        myRigidbody.AddRelativeForce(transform.right * 700 * -1f);
        // Reads the glue ball while it is still the parent; the parent is cleared below.
        var glueBallScript = (GlueBallScript) transform.parent.GetComponent(typeof(GlueBallScript));
        float jumpspeed = glueBallScript.jumpspeed;
        glueBallScript.CantGlue = true;
        glueBallScript.ToggleCantGlue();
        myTransform.parent = null;
        myRigidbody.AddRelativeForce(myTransform.right * jumpspeed * -1f);
        if (MainLevelScript_Clone.gluddleClone && myTransform == MainLevelScript_Clone.gluddleClone.transform)
        {
            MainLevelScript_Clone.GluddleJustUnglued = true;
            MainLevelScript_Clone.GluddleGlued = false;
        }
        GluddleGlued = false;
        Invoke("ResetGluddleGlued", 0.25f);
    }

    public virtual void ResetGluddleGlued()
    {
        MainLevelScript_Clone.GluddleJustUnglued = false;
    }

    /// <summary>
    /// Shows the red-eye skin (identity + 14), turns the body to 170-190 degrees around y, stops
    /// gravity and freezes it. It also drops any held pickup and sets music state 10; a glued
    /// gluddle stays non-kinematic.
    /// </summary>
    public virtual void StartRedEye()
    {
        myRenderer.material = gluddleSkins[gluddleIdentity + 14];
        var angle = Random.Range(170, 190);
        myTransform.eulerAngles = new Vector3(0, angle, 0);
        myRigidbody.useGravity = false;
        if (!GluddleGlued)
        {
            myRigidbody.isKinematic = true;
        }
        myRigidbody.drag = 1;
        Freeze = true;
        if (Pickup != 0)
        {
            ReleasePickup();
        }
        musicScript.MusicState = 10;
    }

    public virtual void ResetGluddleSkin()
    {
        if (!RedEye)
        {
            myRenderer.material = gluddleSkins[gluddleIdentity];
            // Each reset draws a fresh delay for the next hit skin.
            resettimer = Random.Range(0.2f, 0.4f);
        }
    }

    /// <summary>
    /// Retries every 0.2 s until the camera follows neither axis, the body is within 10 units of
    /// the camera in x-y, or a pinch is active. Grow then repeats every 0.01 s.
    /// </summary>
    public virtual void StartGrow()
    {
        float distanceToCamera = Vector2.Distance(new Vector2(myTransform.position.x, myTransform.position.y), new Vector2(Camera.main.transform.position.x, Camera.main.transform.position.y));
        if ((!MainLevelScript_Clone.CamFollowX && !MainLevelScript_Clone.CamFollowY) || distanceToCamera < 10f || MainLevelScript_Clone.pinch)
        {
            Invoke("ResetMovement", 0.1f);
            InvokeRepeating("Grow", 0.01f, 0.01f);
        }
        else
        {
            Invoke("StartGrow", 0.2f);
        }
    }

    /// <summary>
    /// The second assignment replaces the first, so only the z position ends up frozen.
    /// </summary>
    public virtual void ResetMovement()
    {
        myRigidbody.constraints = RigidbodyConstraints.None;
        myRigidbody.constraints = RigidbodyConstraints.FreezePositionZ;
    }

    /// <summary>
    /// Adds 0.05 per axis per call, so growing from 0 to an oriSize of 2 takes about 40 calls. At
    /// full size it restores the saved velocity and rotation, snaps to oriSize exactly, marks the
    /// gluddle visible and stops the repeat.
    /// </summary>
    public virtual void Grow()
    {
        if (!(myTransform.localScale.x >= oriSize))
        {
            var localScale = myTransform.localScale;
            localScale.x = transform.localScale.x + 0.05f;
            myTransform.localScale = localScale;
            localScale = myTransform.localScale;
            localScale.y = transform.localScale.y + 0.05f;
            myTransform.localScale = localScale;
            localScale = myTransform.localScale;
            localScale.z = transform.localScale.z + 0.05f;
            myTransform.localScale = localScale;
            return;
        }
        myRigidbody.velocity = VeloBeforePortal;
        myRigidbody.rotation = RotationBeforePortal;
        var fullScale = myTransform.localScale;
        fullScale.x = oriSize;
        myTransform.localScale = fullScale;
        fullScale = myTransform.localScale;
        fullScale.y = oriSize;
        myTransform.localScale = fullScale;
        fullScale = myTransform.localScale;
        fullScale.z = oriSize;
        myTransform.localScale = fullScale;
        GluddleVisible = true;
        CancelInvoke("Grow");
    }

    /// <summary>
    /// Hands the release to the PickupScript on a child named "Pickup"; with no such child nothing
    /// happens.
    /// </summary>
    public virtual void ReleasePickup()
    {
        if (myTransform.Find("Pickup"))
        {
            var pickupScript = myTransform.Find("Pickup").GetComponent(typeof(PickupScript)) as PickupScript;
            pickupScript.ReleasePickup();
        }
    }

    /// <summary>
    /// Leaves the gluddle frozen, and kinematic unless InSpace is set.
    /// </summary>
    public virtual void UnRedEye()
    {
        RedEye = false;
        myRigidbody.isKinematic = false;
        if (!InSpace)
        {
            myRigidbody.isKinematic = true;
        }
        Freeze = true;
        myRenderer.material = gluddleSkins[gluddleIdentity];
    }

    /// <summary>
    /// A self-rescheduling loop: each call plays one rotate clip and calls itself again 0.1 s
    /// before that clip ends, with the volume dropping 0.01 per call toward 0.1. Each call also
    /// queues CancelRotateSounds for 2 s later, so the loop ends about 2 s after it starts. Clips
    /// play only while gluddleState is 3 and the gluddle is not glued, frozen or red-eyed.
    /// </summary>
    public virtual void GluddleRotateSounds()
    {
        GluddleRotator = true;
        if (GluddleRotatorVol > 0.1f)
        {
            GluddleRotatorVol -= 0.01f;
        }
        oinow = Random.Range(0, RotateSoundsLength);
        if (!GluddleGlued && !Freeze && !RedEye && gluddleState == 3)
        {
            PlayBounceSound(RotateSounds[oinow], Random.Range(0.98f, 1.02f), GluddleRotatorVol);
        }
        else
        {
            GluddleRotator = false;
        }
        Invoke("GluddleRotateSounds", RotateSounds[oinow].length - 0.1f);
        Invoke("CancelRotateSounds", 2f);
    }

    public virtual void CancelRotateSounds()
    {
        CancelInvoke("GluddleRotateSounds");
        GluddleRotator = false;
    }

    /// <summary>
    /// Plays a one-shot sound on a new unparented object tagged "gluddlesound" and destroys it 0.2
    /// s after the clip ends. It is skipped while the end menu is shown.
    /// </summary>
    public virtual void PlayBounceSound(AudioClip sound, float randomPitch, float randomVolume)
    {
        if (!MainLevelScript_Clone.EndMenuToggle)
        {
            var soundObject = new GameObject("Oi! (Sound)");
            var audioSource = (AudioSource) soundObject.AddComponent(typeof(AudioSource));
            audioSource.clip = sound;
            audioSource.pitch = randomPitch;
            audioSource.volume = randomVolume;
            soundObject.tag = "gluddlesound";
            audioSource.priority = 20;
            audioSource.Play();
            Destroy(soundObject, sound.length + 0.2f);
        }
    }

    public virtual void Main()
    {
    }
}
