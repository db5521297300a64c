/*
 * Runs a ball that flips gravity whenever a body leaves contact with it. OnCollisionExit swaps
 * MainLevelScript's GotoMinus180 and GotoZero targets and sets ChangeGravity. It also spins the
 * ball fast, plays a hit sound now and a gluddle voice 0.3 s later, and switches the music to
 * state 8 unless it is in 9. Update swaps the texture once GravityTransfer reaches the target, and
 * LateUpdate eases the spin back to its resting rate of 50.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class GravityshiftBallScript : MonoBehaviour
{
    public bool GradualMode;

    public int rx;

    public int ry;

    public int rz;

    public float oriSize;

    public int ThisSoundMax;

    public AudioClip[] ThisSounds;

    public int GluddleSoundMax;

    public AudioClip[] GluddleSounds;

    public Texture[] GravitySkin;

    public int Halfrate;

    public bool MeActive;

    public bool gravitydown;

    private Transform myTransform;

    private Renderer myRenderer;

    public Vector3 Gravity;

    public GameObject Launchpad2;

    public MainLevelScript MainLevelScript_Clone;

    public MusicScript musicScript;

    public virtual void Awake()
    {
        Gravity = Physics.gravity;
        myTransform = transform;
        myRenderer = renderer;
        gravitydown = true;
        musicScript = (MusicScript) Camera.main.GetComponent(typeof(MusicScript));
        // Resting spin rate, which LateUpdate decays back to.
        ry = 50;
        Launchpad2 = GameObject.Find("Launchpad");
        MainLevelScript_Clone = (MainLevelScript) Launchpad2.GetComponent(typeof(MainLevelScript));
    }

    public virtual void Start()
    {
        ThisSoundMax = ThisSounds.Length;
        GluddleSoundMax = GluddleSounds.Length;
        oriSize = myTransform.localScale.x;
    }

    public virtual void LateUpdate()
    {
        // The spin drops by 5 per frame from the 1200 set on a hit down to 50, which takes 230
        // frames.
        if (ry > 50)
        {
            ry -= 5;
        }
        myTransform.Rotate(0, MainLevelScript.DeltaTime * ry, 0);
    }

    public virtual void Update()
    {
        // Texture 1 goes with the -180 target and texture 0 with the 0 target, so GravitySkin
        // needs at least two entries.
        if (!MainLevelScript.ChangeGravity)
        {return;}
        if (MainLevelScript.GotoMinus180)
        {
            if (MainLevelScript.GravityTransfer <= - 180)
            {
                GetComponent<Renderer>().material.mainTexture = GravitySkin[1];
            }
        }
        else
        {
            if (MainLevelScript.GotoZero && MainLevelScript.GravityTransfer >= 0)
            {
                GetComponent<Renderer>().material.mainTexture = GravitySkin[0];
            }
        }
    }

    public virtual void OnCollisionExit(Collision other)
    {
        // Only contacts tagged "gluddle" add 5 to the scenery score, but any contact flips
        // gravity.
        if (other.gameObject.tag == "gluddle")
        {
            MainLevelScript_Clone.RaiseSceneryScore(5);
        }
        MainLevelScript_Clone.StartWakeThem();
        // MakeSureGravity sets ChangeGravity again 0.1 s later, so the flag is true then even if
        // it was cleared in between.
        Invoke("MakeSureGravity", 0.1f);
        ry = 1200;
        // Each exit reverses whichever target was active, so consecutive hits switch gravity back
        // and forth.
        if (MainLevelScript.GotoMinus180)
        {
            MainLevelScript.GotoMinus180 = false;
            MainLevelScript.GotoZero = true;
        }
        else
        {
            MainLevelScript.GotoZero = false;
            MainLevelScript.GotoMinus180 = true;
        }
        Invoke("PlayGluddleSound", 0.3f);
        PlayThisSound(ThisSounds[Random.Range(0, ThisSoundMax)], Random.Range(0.88f, 0.96f), Random.Range(0.6f, 0.65f));
        if (musicScript.MusicState != 9)
        {
            musicScript.MusicState = 8;
        }
        MainLevelScript.ChangeGravity = true;
    }

    public virtual void MakeSureGravity()
    {
        MainLevelScript.ChangeGravity = true;
    }

    public virtual void PlayGluddleSound()
    {
        PlayThisSound(GluddleSounds[Random.Range(0, GluddleSoundMax)], Random.Range(0.88f, 0.96f), Random.Range(0.15f, 0.25f));
    }

    /// <summary>
    /// Plays a one-shot sound on an object tagged "gluddlesound" with priority 70 and destroys it
    /// 0.1 s after the clip ends.
    /// </summary>
    public virtual void PlayThisSound(AudioClip sound, float randomPitch, float randomVolume)
    {
        var soundObject = new GameObject("GluddleSound");
        var audioSource = (AudioSource) soundObject.AddComponent(typeof(AudioSource));
        audioSource.clip = sound;
        audioSource.pitch = randomPitch;
        audioSource.volume = randomVolume;
        soundObject.tag = "gluddlesound";
        audioSource.priority = 70;
        audioSource.Play();
        Destroy(soundObject, sound.length + 0.1f);
    }

    public virtual void Main()
    {
    }
}
