/*
 * Enemy that slides toward the gluddle while it is in range, held to the z = 10 plane, and sinks
 * when out of range or when the level is in state 1. CheckDist refreshes ldist every 0.4 s from
 * GluddleScript.GluddlePos. FixedUpdate steers and moves using that cached distance and sets
 * Active, which CheckSkin then paints. Collisions turn LookUp on and OnCollisionExit clears it 0.9
 * s later. LateUpdate marks the crawler Stuck after a long standstill so it backs up until
 * StuckEscape. Shrink and Grow animate a squash back to the original size.
 */
using System;
using UnityEngine;

[Serializable]
public class Crawler : MonoBehaviour
{
	public Rigidbody Gluddle_Clone;

	public GluddleScript gluddleScript;

	public float range;

	public float speed;

	public int escapeDuration;

	public float escapeDurationMax;

	public MainLevelScript MainLevelScript_Clone;

	public GameObject Launchpad2;

	public Transform target;

	public bool Stuck;

	public bool StopPlak;

	public Material[] Stalkerskins;

	public bool LookUp;

	public bool LookUpCrawler;

	public AudioClip[] ThisSounds;

	public AudioClip[] ThisSounds2;

	public int ThisSoundMax;

	public int ThisSoundMax2;

	public int rx;

	public int ry;

	public int rz;

	public float oriSize;

	public int CurrentSkin;

	public bool Active;

	public Rigidbody LastGameObject;

	public float Notmovingtime;

	private Transform myTransform;

	private Renderer myRenderer;

	private Rigidbody myRigidbody;

	public float ldist;

	public float MyVelo;

	public float Accspeed;

	public float moveThreshold;
	
	/// <summary>
	/// Inspector-serialized values override these constructor defaults.
	/// </summary>
	public Crawler()
	{
		Accspeed = 1;
		moveThreshold = 0.3f;
	}
	
	public virtual void Awake()
	{
		myTransform = transform;
		myRenderer = renderer;
		myRigidbody = rigidbody;
		Stuck = false;
	}
	
	public virtual void Start()
	{
		// CheckDist reschedules itself, so this one call keeps ldist fresh for the object's
		// lifetime. It needs only the static gluddle position, so it can run before the Launchpad
		// lookup.
		CheckDist();
		Launchpad2 = GameObject.Find("Launchpad");
		MainLevelScript_Clone = (MainLevelScript)Launchpad2.GetComponent(typeof(MainLevelScript));
		Gluddle_Clone = MainLevelScript_Clone.gluddleClone;
		ThisSoundMax = ThisSounds.Length;
		ThisSoundMax2 = ThisSounds2.Length;
		rx = UnityEngine.Random.Range(-40, 40);
		ry = UnityEngine.Random.Range(-40, 40);
		rz = UnityEngine.Random.Range(-40, 40);
		myTransform.Rotate(rx, ry, rz);
		myRigidbody.mass = myTransform.localScale.x;
		oriSize = myTransform.localScale.x;
		// The skin lags changes to Active by up to 0.4 s.
		InvokeRepeating("CheckSkin", 0.5f, 0.4f);
	}
	
	public virtual void CheckSkin()
	{
		if (Active)
		{
			myRenderer.material = Stalkerskins[1];
		}
		else
		{
			myRenderer.material = Stalkerskins[0];
		}
	}
	
	public virtual void CheckDist()
	{
		ldist = Vector3.Distance(myTransform.position, GluddleScript.GluddlePos);
		Invoke("CheckDist", 0.4f);
	}
	
	public virtual void FixedUpdate()
	{
		if (MainLevelScript_Clone.gluddleClone && MainLevelScript_Clone.state != 1)
		{
			// ldist can be up to 0.4 s old, so entering or leaving range is noticed only at that
			// pace.
			if (!(ldist >= range))
			{
				Active = true;
				if (LookUp)
				{
					// The position terms cancel, so each look target is one of four fixed
					// directions. Below the gluddle it looks up and sideways; above it, steeply
					// down. The direction is mirrored in x by which side the gluddle is on.
					if (!(myTransform.position.y >= GluddleScript.GluddlePos.y))
					{
						StopPlak = false;
						if (!(myTransform.position.x <= GluddleScript.GluddlePos.x))
						{
							myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(myTransform.position - myTransform.position + new Vector3(-4, 2, 0)), MainLevelScript.DeltaTime);
						}
						else
						{
							myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(myTransform.position - myTransform.position + new Vector3(4, 2, 0)), MainLevelScript.DeltaTime);
						}
					}
					else
					{
						// StopPlak set here turns off the LookUpCrawler push on LastGameObject.
						StopPlak = true;
						if (!(myTransform.position.x <= GluddleScript.GluddlePos.x))
						{
							myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(myTransform.position - myTransform.position + new Vector3(3, -8, 0)), MainLevelScript.DeltaTime);
						}
						else
						{
							myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(myTransform.position - myTransform.position + new Vector3(-3, -8, 0)), MainLevelScript.DeltaTime);
						}
					}
				}
				else if (LookUpCrawler)
				{
					if (LastGameObject != null && !StopPlak)
					{
						// Dividing by the distance makes this a unit vector, so the other crawler
						// gets a push of size 1 away from the gluddle wherever it is.
						Vector3 awayFromGluddle = myTransform.position - GluddleScript.GluddlePos;
						float distance = awayFromGluddle.magnitude;
						LastGameObject.rigidbody.AddForce(awayFromGluddle * (1 / distance));
					}
				}
				else
				{
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(GluddleScript.GluddlePos - myTransform.position), MainLevelScript.DeltaTime);
				}
				Vector3 position = myTransform.position;
				// z is forced to 10 both before and after the move, keeping motion in one plane
				// even when forward tilts out of it.
				position.z = 10;
				myTransform.position = position;
				if (!Stuck)
				{
					myTransform.position = myTransform.position + myTransform.forward * speed * MainLevelScript.DeltaTime;
				}
				else
				{
					// While Stuck, the crawler reverses along its facing at the same speed.
					myTransform.position = myTransform.position - myTransform.forward * speed * 1 * MainLevelScript.DeltaTime;
				}
				position = myTransform.position;
				position.z = 10;
				myTransform.position = position;
			}
			else
			{
				// Out of range it drops 0.1 units per physics step and leaves the crawler-pushing
				// mode.
				Active = false;
				LookUpCrawler = false;
				Vector3 position = myTransform.position;
				position.y = myTransform.position.y - 0.1f;
				myTransform.position = position;
			}
		}
		else
		{
			Vector3 position = myTransform.position;
			position.y = myTransform.position.y - 0.1f;
			myTransform.position = position;
			Active = false;
			LookUpCrawler = false;
		}
	}
	
	public virtual void LateUpdate()
	{
		if (Stuck || !MainLevelScript_Clone.gluddleClone || MainLevelScript_Clone.state == 1)
		{
			return;
		}
		// Each rendered frame below 0.005 speed adds 0.1, so Stuck trips after about 200 still
		// frames in a row. Any movement resets the count.
		if (!(myRigidbody.velocity.magnitude >= 0.005f))
		{
			Notmovingtime += 0.1f;
			if (!(Notmovingtime <= 20))
			{
				Stuck = true;
				// Stuck stays set for escapeDurationMax seconds. LateUpdate returns early
				// meanwhile, so no second escape is scheduled.
				Invoke("StuckEscape", escapeDurationMax);
				Notmovingtime = 0;
			}
		}
		else
		{
			Notmovingtime = 0;
		}
	}
	
	public virtual void StuckEscape()
	{
		Stuck = false;
	}
	
	public virtual void OnCollisionEnter(Collision other)
	{
		Vector3 away;
		float distance;
		if (other.gameObject.name == "Gluddle(Clone)")
		{
			LookUp = true;
		}
		if (!(other.gameObject.name == "Crawler"))
		{
			return;
		}
		LookUp = true;
		// away is divided by its own length, so the other crawler is pushed with force 10 whatever
		// the gap. It is then remembered for the LookUpCrawler push.
		away = myTransform.position - other.transform.position;
		distance = away.magnitude;
		other.rigidbody.AddForce(away * (10 / distance));
		LastGameObject = other.rigidbody;
	}
	
	public virtual void OnCollisionExit(Collision other)
	{
		// LookUp clears 0.9 s after each exit, even if OnCollisionEnter has set it again since.
		Invoke("LookupFalse", 0.9f);
		// At most four stalk sounds play at once, counted by tag across the whole scene.
		if (GameObject.FindGameObjectsWithTag("stalksound").Length < 4)
		{
			int soundIndex;
			// 90% of the time the clip is index 0 or 1, otherwise any clip, so ThisSounds needs at
			// least two clips.
			if (UnityEngine.Random.Range(0, 100) < 10)
			{
				soundIndex = UnityEngine.Random.Range(0, ThisSoundMax);
			}
			else
			{
				soundIndex = UnityEngine.Random.Range(0, 2);
			}
			// Bigger crawlers sound lower: oriSize 4 gives sizeFactor 0.2 and a pitch of 0.7 to
			// 0.9.
			float sizeFactor = oriSize / 20f;
			PlayThisSound(ThisSounds[soundIndex], UnityEngine.Random.Range(0.9f - sizeFactor, 1.1f - sizeFactor), UnityEngine.Random.Range(0.2f, 0.3f), myTransform);
		}
	}
	
	public virtual void LookupFalse()
	{
		LookUp = false;
	}
	
	public virtual void StartShrink()
	{
		// Shrink runs down to scale 1 and then starts Grow itself, so one StartShrink call plays
		// the whole squash and recovery.
		InvokeRepeating("Shrink", 0.05f, 0.01f);
	}
	
	public virtual void StartGrow()
	{
		InvokeRepeating("Grow", 0.05f, 0.01f);
	}
	
	public virtual void Grow()
	{
		print("grow!");
		// Each call adds 0.1 per axis until x reaches oriSize, then all three axes snap to
		// oriSize. With oriSize 2.35, a scale of 2.3 steps to 2.4 and is then set to 2.35.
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
	
	public virtual void Shrink()
	{
		print("shrink!");
		// Shrinking stops once x is at or below 1, leaving a scale of about 1 when growth starts.
		if (!(transform.localScale.x <= 1f))
		{
			Vector3 localScale = myTransform.localScale;
			localScale.x = myTransform.localScale.x - 0.1f;
			myTransform.localScale = localScale;
			localScale = myTransform.localScale;
			localScale.y = myTransform.localScale.y - 0.1f;
			myTransform.localScale = localScale;
			localScale = myTransform.localScale;
			localScale.z = myTransform.localScale.z - 0.1f;
			myTransform.localScale = localScale;
		}
		else
		{
			CancelInvoke("Shrink");
			StartGrow();
		}
	}
	
	public virtual void PlayThisSound(AudioClip sound, float randomPitch, float randomVolume, Transform tf)
	{
		GameObject soundObject = new GameObject("StalkSound");
		AudioSource audioSource = (AudioSource)soundObject.AddComponent(typeof(AudioSource));
		audioSource.clip = sound;
		audioSource.pitch = randomPitch;
		audioSource.volume = randomVolume;
		// Parenting makes the sound follow the crawler. It is destroyed along with the crawler, or
		// 0.1 s after the clip ends.
		soundObject.transform.parent = tf;
		soundObject.transform.position = tf.position;
		soundObject.tag = "stalksound";
		audioSource.priority = 70;
		audioSource.Play();
		UnityEngine.Object.Destroy(soundObject, sound.length + 0.1f);
	}
	
	public virtual void Main()
	{
	}
}
