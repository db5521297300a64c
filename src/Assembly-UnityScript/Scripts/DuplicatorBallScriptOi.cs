/*
 * Ball with a fast random spin that flashes a hit skin and plays a throttled impact sound each
 * time a contact ends. Awake sets the rest skin before any collision can happen. Start sets the
 * spin and records oriSize for StartGrow, which scales the ball back up to that size in 0.1 steps.
 * Sounds play through the object's own AudioSource.
 */
using System;
using UnityEngine;

[Serializable]
public class DuplicatorBallScriptOi : MonoBehaviour
{
	private Transform myTransform;

	private Renderer myRenderer;

	private Rigidbody myRigidbody;

	public AudioClip[] ThisSounds;

	public int rx;

	public int ry;

	public int rz;

	public float oriSize;

	public int ThisSoundMax;

	public AudioClip[] ThisSounds2;

	public int ThisSoundMax2;

	public float timeDown;

	public Material[] gluddleSkins;

	public virtual void Awake()
	{
		myTransform = transform;
		myRenderer = renderer;
		myRigidbody = rigidbody;
		// gluddleSkins must hold at least two materials: 0 at rest and 1 on hit.
		myRenderer.material = gluddleSkins[0];
	}
	
	public virtual void Start()
	{
		ThisSoundMax = ThisSounds.Length;
		ThisSoundMax2 = ThisSounds2.Length;
		// Spin rates are -200..199 degrees per second.
		rx = UnityEngine.Random.Range(-200, 200);
		ry = UnityEngine.Random.Range(-200, 200);
		rz = UnityEngine.Random.Range(-200, 200);
		myTransform.Rotate(rx, ry, rz);
		myRigidbody.mass = myTransform.localScale.x;
		timeDown = 0;
		oriSize = myTransform.localScale.x;
	}
	
	public virtual void LateUpdate()
	{
		myTransform.Rotate(MainLevelScript.DeltaTime * rx, MainLevelScript.DeltaTime * ry, MainLevelScript.DeltaTime * rz);
	}
	
	public virtual void OnCollisionExit(Collision other)
	{
		myRenderer.material = gluddleSkins[1];
		// The flash lasts a random 0.2 to 0.4 s.
		Invoke("ResetSkin", UnityEngine.Random.Range(0.2f, 0.4f));
		PlayThisSound(ThisSounds2[UnityEngine.Random.Range(0, ThisSoundMax2)], UnityEngine.Random.Range(0.8f, 1.1f), UnityEngine.Random.Range(0.2f, 0.3f));
	}
	
	public virtual void ResetSkin()
	{
		myRenderer.material = gluddleSkins[0];
	}
	
	public virtual void StartGrow()
	{
		InvokeRepeating("Grow", 0.01f, 0.01f);
	}
	
	public virtual void Grow()
	{
		print("grow!");
		// Growth stops at oriSize, and all three axes are snapped to that value.
		if (!(transform.localScale.x >= oriSize))
		{
			Vector3 localScale = myTransform.localScale;
			localScale.x = myTransform.localScale.x + 0.1f;
			myTransform.localScale = localScale;
			localScale = myTransform.localScale;
			localScale.y = myTransform.localScale.y + 0.1f;
			myTransform.localScale = localScale;
			localScale = myTransform.localScale;
			localScale.z = myTransform.localScale.z + 0.1f;
			myTransform.localScale = localScale;
		}
		else
		{
			Vector3 fullScale = myTransform.localScale;
			fullScale.x = oriSize;
			myTransform.localScale = fullScale;
			fullScale = myTransform.localScale;
			fullScale.y = oriSize;
			myTransform.localScale = fullScale;
			fullScale = myTransform.localScale;
			fullScale.z = oriSize;
			myTransform.localScale = fullScale;
			CancelInvoke("Grow");
		}
	}
	
	public virtual void PlayThisSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		// A sound within 0.1 s of the last one is dropped. Because timeDown starts at 0, the first
		// sound after that point plays.
		if (!(Time.time <= timeDown + 0.1f))
		{
			audio.volume = 0.1f;
			audio.Stop();
			audio.clip = sound;
			audio.pitch = randomPitch;
			audio.volume = randomVolume;
			audio.priority = 70;
			// PlayOneShot uses the source's pitch and volume, so the random values set above
			// apply.
			audio.PlayOneShot(sound);
			timeDown = Time.time;
		}
	}
	
	public virtual void Main()
	{
	}
}
