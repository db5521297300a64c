/*
 * Runs a rotating glue ball that catches a gluddle on contact. OnCollisionEnter marks the level's
 * MainLevelScript as glued, plays two sounds and parents the gluddle through
 * GluddleScript.GlueGluddle. When GluddleScript releases it, it sets CantGlue and calls
 * ToggleCantGlue. That method polls every 0.1 s until the shared GluddlePos is more than 1 unit
 * away, and then allows gluing again.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class GlueBallScript : MonoBehaviour
{
    public int speed;

    /// <summary>
    /// Extra launch strength that GluddleScript reads when it releases the gluddle.
    /// </summary>
    public int jumpspeed;

    public int rx;

    public int ry;

    public int rz;

    public float oriSize;

    public AudioClip[] ThisSounds;

    public int ThisSoundMax;

    public AudioClip[] ThisSounds2;

    public int ThisSoundMax2;

    public bool Clockwise;

    /// <summary>
    /// Set by GluddleScript on release and cleared by ResetCantGlue; while true, contacts are
    /// ignored.
    /// </summary>
    public bool CantGlue;

    public float noGoRange;

    public float suckRange;

    public float suckPower;

    private Transform myTransform;

    private Renderer myRenderer;

    public GluddleScript GluddleScript_clone;

    public virtual void Awake()
    {
        myTransform = transform;
        myRenderer = renderer;
        CantGlue = false;
        noGoRange = myTransform.localScale.x / 2;
    }

    public virtual void Start()
    {
        ThisSoundMax = ThisSounds.Length;
        ThisSoundMax2 = ThisSounds2.Length;
        rx = Random.Range(- 20, 20);
        ry = Random.Range(- 20, 20);
        rz = Random.Range(- 20, 20);
    }

    /// <summary>
    /// Spins around z at speed scaled by DeltaTime, with the sign set by Clockwise; a glued gluddle
    /// turns along as a child.
    /// </summary>
    public virtual void LateUpdate()
    {
        if (Clockwise)
        {
            myTransform.Rotate(0, 0, MainLevelScript.DeltaTime * - speed);
        }
        else
        {
            myTransform.Rotate(0, 0, MainLevelScript.DeltaTime * speed);
        }
    }

    public virtual void OnCollisionEnter(Collision other)
    {
        // Matches only the instantiated name "Gluddle(Clone)", and skips gluddles that are already
        // glued or red-eyed.
        if (other.transform.name == "Gluddle(Clone)" && !CantGlue)
        {
            GluddleScript_clone = other.gameObject.GetComponent(typeof(GluddleScript)) as GluddleScript;
            if (!GluddleScript_clone.GluddleGlued && !GluddleScript_clone.RedEye)
            {
                var launchpad = GameObject.Find("Launchpad");
                var mainLevelScript = launchpad.GetComponent(typeof(MainLevelScript)) as MainLevelScript;
                mainLevelScript.GluddleGlued = true;
                mainLevelScript.InBullRange = 0;
                PlayThisSound(ThisSounds[Random.Range(0, ThisSoundMax)], Random.Range(0.88f, 1.0f), Random.Range(0.2f, 0.3f));
                PlayThisSound(ThisSounds2[Random.Range(0, ThisSoundMax2)], Random.Range(0.88f, 0.96f), Random.Range(0.2f, 0.4f));
                // Faces the gluddle toward the ball before gluing.
                other.transform.LookAt(gameObject.transform);
                GluddleScript_clone.GlueGluddle(gameObject);
            }
        }
    }

    public virtual void ToggleCantGlue()
    {
        InvokeRepeating("ResetCantGlue", 0.1f, 0.1f);
    }

    public virtual void ResetCantGlue()
    {
        // Measures against the static GluddlePos, which holds the last position any gluddle
        // published.
        var distance = Vector3.Distance(myTransform.position, GluddleScript.GluddlePos);
        if (distance > 1f)
        {
            CantGlue = false;
            CancelInvoke("ResetCantGlue");
        }
    }

    /// <summary>
    /// Plays a one-shot sound on an object tagged "eggsound" and removes it 0.1 s after the clip
    /// ends.
    /// </summary>
    public virtual void PlayThisSound(AudioClip sound, float randomPitch, float randomVolume)
    {
        var soundObject = new GameObject("EggSound");
        var audioSource = (AudioSource) soundObject.AddComponent(typeof(AudioSource));
        audioSource.clip = sound;
        audioSource.pitch = randomPitch;
        audioSource.volume = randomVolume;
        soundObject.tag = "eggsound";
        audioSource.priority = 70;
        audioSource.Play();
        Destroy(soundObject, sound.length + 0.1f);
    }

    public virtual void Main()
    {
    }
}
