/*
 * Plays a bounce sound when this body collides and switches the camera's MusicScript to state 7 on
 * fast impacts. Start caches the clip count and the MusicScript. OnCollisionEnter then checks the
 * speed and plays a random clip only when no object tagged "gigagluddlesound" exists, so only one
 * such sound plays at a time.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class GigegluddleScript : MonoBehaviour
{
    public AudioClip[] BounceSounds;

    public int BounceSoundslength;

    public float GigaSpeedSensitivityForMusic;

    public MusicScript musicScript;

    public virtual void Start()
    {
        BounceSoundslength = BounceSounds.Length;
        musicScript = (MusicScript) Camera.main.GetComponent(typeof(MusicScript));
    }

    public virtual void OnCollisionEnter()
    {
        // Multiplies the absolute x and y speeds, so motion along a single axis gives zero and
        // never triggers the music change.
        var speedProduct = Mathf.Abs(rigidbody.velocity.x) * Mathf.Abs(rigidbody.velocity.y);
        if (speedProduct >= GigaSpeedSensitivityForMusic)
        {
            musicScript.MusicState = 7;
        }
        if (GameObject.FindGameObjectsWithTag("gigagluddlesound").Length < 1)
        {
            PlayBounceSound(BounceSounds[Random.Range(0, BounceSoundslength)], transform, Random.Range(0.98f, 1.02f), Random.Range(1.0f, 1.4f));
        }
    }

    public virtual void PlayBounceSound(AudioClip sound, Transform tf, float randomPitch, float randomVolume)
    {
        var soundObject = new GameObject("GigaGluddle (Sound)");
        // Parenting keeps the sound at this body as it moves.
        soundObject.transform.parent = tf;
        soundObject.transform.position = tf.position;
        var audioSource = (AudioSource) soundObject.AddComponent(typeof(AudioSource));
        audioSource.clip = sound;
        audioSource.pitch = randomPitch;
        audioSource.volume = randomVolume;
        audioSource.tag = "gigagluddlesound";
        audioSource.priority = 20;
        audioSource.Play();
        // The object and its tag are removed just after the clip ends, and the next collision can
        // then play again.
        Destroy(soundObject, sound.length + 0.01f);
    }

    public virtual void Main()
    {
    }
}
