/*
 * Spinning bumper that pushes rigidbodies away as they leave contact, scores gluddle hits, and
 * plays a sound with a brief skin flash. Awake fetches the MainLevelScript on the object named
 * Launchpad, and Start needs it to read InSpace, so Awake must run first. Start sets a random spin
 * and the push tuning, LateUpdate keeps the bumper spinning, and OnCollisionExit pushes, scores,
 * plays a temporary sound and schedules ResetSkin to undo the flash.
 */
using System;
using UnityEngine;

[Serializable]
public class BumperScript : MonoBehaviour
{
	private Transform myTransform;

	private Renderer myRenderer;

	public AudioClip[] ThisSounds;

	public int ThisSoundMax;

	public int rx;

	public int ry;

	public int rz;

	public float oriSize;

	public Vector3 oriPos;

	public float noGoRange;

	public float pushRange;

	public float pushPower;

	public float magCheck;

	public Material[] bumperskins;

	public GameObject Launchpad;

	public MainLevelScript MainLevelScript_Clone;

	public virtual void Awake()
	{
		Launchpad = GameObject.Find("Launchpad");
		MainLevelScript_Clone = (MainLevelScript)Launchpad.GetComponent(typeof(MainLevelScript));
	}
	
	public virtual void Start()
	{
		myTransform = transform;
		myRenderer = renderer;
		ThisSoundMax = ThisSounds.Length;
		// Integer Random.Range excludes its upper bound, so each spin rate is -20..19 degrees per
		// second, scaled each frame by MainLevelScript.DeltaTime.
		rx = UnityEngine.Random.Range(-20, 20);
		ry = UnityEngine.Random.Range(-20, 20);
		rz = UnityEngine.Random.Range(-20, 20);
		myTransform.Rotate(rx, ry, rz);
		// Mass and push radius follow the x scale: a bumper of scale 3 gets mass 3 and pushRange
		// 1.5.
		rigidbody.mass = transform.localScale.x;
		oriSize = transform.localScale.x;
		pushRange = oriSize / 2f;
		pushPower = 4f;
		magCheck = 20f;
		// Outside slow mode and outside space both values grow 40-fold, to pushPower 160 and
		// magCheck 800.
		if (!MainLevelScript.EnableSlowMode && !MainLevelScript_Clone.InSpace)
		{
			pushPower *= 40;
			magCheck *= 40;
		}
	}
	
	public virtual void LateUpdate()
	{
		myTransform.Rotate(MainLevelScript.DeltaTime * rx, MainLevelScript.DeltaTime * ry, MainLevelScript.DeltaTime * rz);
	}
	
	public virtual void OnCollisionExit(Collision other)
	{
		if (other.rigidbody)
		{
			// After the flip, push points from the bumper to the other body and is not normalised,
			// so the force grows with centre distance: 2 units apart with pushPower 160 gives a
			// force of 320.
			Vector3 push = transform.position - other.transform.position;
			push *= -1f;
			// A body already leaving at magCheck speed or faster gets no extra force.
			if (!(other.relativeVelocity.magnitude >= magCheck))
			{
				other.rigidbody.AddForce(push * pushPower);
			}
			if (other.rigidbody.CompareTag("gluddle"))
			{
				MainLevelScript_Clone.RaiseSceneryScore(1);
				MainLevelScript.DeepImpactThislevel++;
				MainLevelScript.shakeInt = 0.05f;
				if (Debug.isDebugBuild)
				{
					Debug.Log("Shake!");
				}
			}
			float pitch = UnityEngine.Random.Range(0.9f, 1.2f);
			// ThisSounds must be non-empty, because the index is drawn from 0..ThisSoundMax-1.
			PlayThisSound(ThisSounds[UnityEngine.Random.Range(0, ThisSoundMax)], pitch, UnityEngine.Random.Range(0.4f, 0.5f));
			// bumperskins needs at least two materials: index 1 is the hit skin and index 0 the
			// rest skin that ResetSkin restores 0.3 s later.
			myRenderer.material = bumperskins[1];
			Invoke("ResetSkin", 0.3f);
		}
	}
	
	public virtual void ResetSkin()
	{
		myRenderer.material = bumperskins[0];
	}
	
	public virtual void PlayThisSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject soundObject = new GameObject("RollSound");
		AudioSource audioSource = (AudioSource)soundObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		audioSource.pitch = randomPitch;
		audioSource.volume = randomVolume;
		soundObject.tag = "rollerimpactsound";
		audioSource.priority = 70;
		audioSource.Play();
		// The temporary sound object outlives its clip by 0.1 s and then removes itself.
		UnityEngine.Object.Destroy(soundObject, sound.length + 0.1f);
	}
	
	public virtual void Main()
	{
	}
}
