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
		InvokeRepeating("CheckSkin", (float)0.5, (float)0.4);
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
		Invoke("CheckDist", (float)0.4);
	}
	
	public virtual void FixedUpdate()
	{
		if ((bool)MainLevelScript_Clone.gluddleClone && MainLevelScript_Clone.state != 1)
		{
			if (!(ldist >= range))
			{
				Active = true;
				if (LookUp)
				{
					if (!(myTransform.position.y >= GluddleScript.GluddlePos.y))
					{
						StopPlak = false;
						if (!(myTransform.position.x <= GluddleScript.GluddlePos.x))
						{
							myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(myTransform.position - myTransform.position + new Vector3((float)(-4), (float)2, (float)0)), MainLevelScript.Timenow);
						}
						else
						{
							myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(myTransform.position - myTransform.position + new Vector3((float)4, (float)2, (float)0)), MainLevelScript.Timenow);
						}
					}
					else
					{
						StopPlak = true;
						if (!(myTransform.position.x <= GluddleScript.GluddlePos.x))
						{
							myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(myTransform.position - myTransform.position + new Vector3((float)3, (float)(-8), (float)0)), MainLevelScript.Timenow);
						}
						else
						{
							myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(myTransform.position - myTransform.position + new Vector3((float)(-3), (float)(-8), (float)0)), MainLevelScript.Timenow);
						}
					}
				}
				else if (LookUpCrawler)
				{
					if (LastGameObject != null && !StopPlak)
					{
						Vector3 vector = myTransform.position - GluddleScript.GluddlePos;
						float num = vector.magnitude;
						LastGameObject.rigidbody.AddForce(vector * (1 / num));
					}
				}
				else
				{
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(GluddleScript.GluddlePos - myTransform.position), MainLevelScript.Timenow);
				}
				Vector3 position = myTransform.position;
				position.z = 10;
				myTransform.position = position;
				if (!Stuck)
				{
					myTransform.position = myTransform.position + myTransform.forward * speed * MainLevelScript.Timenow;
				}
				else
				{
					myTransform.position = myTransform.position - myTransform.forward * speed * (float)1 * MainLevelScript.Timenow;
				}
				Vector3 position2 = myTransform.position;
				position2.z = 10;
				myTransform.position = position2;
			}
			else
			{
				Active = false;
				LookUpCrawler = false;
				float num2 = myTransform.position.y - 0.1f;
				Vector3 position3 = myTransform.position;
				position3.y = num2;
				myTransform.position = position3;
			}
		}
		else
		{
			float num3 = myTransform.position.y - 0.1f;
			Vector3 position4 = myTransform.position;
			position4.y = num3;
			myTransform.position = position4;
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
		if (!(myRigidbody.velocity.magnitude >= 0.005f))
		{
			Notmovingtime += 0.1f;
			if (!(Notmovingtime <= 20))
			{
				Stuck = true;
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
		Vector3 vector;
		float num;
		if (other.gameObject.name == "Gluddle(Clone)")
		{
			LookUp = true;
		}
		if (!(other.gameObject.name == "Crawler"))
		{
			return;
		}
		LookUp = true;
		vector = myTransform.position - other.transform.position;
		num = vector.magnitude;
		other.rigidbody.AddForce(vector * (10 / num));
		LastGameObject = other.rigidbody;
	}
	
	public virtual void OnCollisionExit(Collision other)
	{
		Invoke("LookupFalse", 0.9f);
		if (GameObject.FindGameObjectsWithTag("stalksound").Length < 4)
		{
			int num;
			if (UnityEngine.Random.Range(0, 100) < 10)
			{
				num = UnityEngine.Random.Range(0, ThisSoundMax);
			}
			else
			{
				num = UnityEngine.Random.Range(0, 2);
			}
			float num2 = oriSize / 20f;
			PlayThisSound(ThisSounds[num], UnityEngine.Random.Range(0.9f - num2, 1.1f - num2), UnityEngine.Random.Range(0.2f, 0.3f), myTransform);
		}
	}
	
	public virtual void LookupFalse()
	{
		LookUp = false;
	}
	
	public virtual void StartShrink()
	{
		InvokeRepeating("Shrink", (float)0.05, 0.01f);
	}
	
	public virtual void StartGrow()
	{
		InvokeRepeating("Grow", (float)0.05, 0.01f);
	}
	
	public virtual void Grow()
	{
		print("grow!");
		if (!(transform.localScale.x >= oriSize))
		{
			float num = myTransform.localScale.x + 0.1f;
			Vector3 localScale = myTransform.localScale;
			localScale.x = num;
			myTransform.localScale = localScale;
			float num2 = myTransform.localScale.y + 0.1f;
			Vector3 localScale2 = myTransform.localScale;
			localScale2.y = num2;
			myTransform.localScale = localScale2;
			float num3 = myTransform.localScale.z + 0.1f;
			Vector3 localScale3 = myTransform.localScale;
			localScale3.z = num3;
			myTransform.localScale = localScale3;
		}
		else
		{
			Vector3 localScale4 = myTransform.localScale;
			localScale4.x = oriSize;
			myTransform.localScale = localScale4;
			Vector3 localScale5 = myTransform.localScale;
			localScale5.y = oriSize;
			myTransform.localScale = localScale5;
			Vector3 localScale6 = myTransform.localScale;
			localScale6.z = oriSize;
			myTransform.localScale = localScale6;
			CancelInvoke("Grow");
		}
	}
	
	public virtual void Shrink()
	{
		print("shrink!");
		if (!(transform.localScale.x <= 1f))
		{
			float num = myTransform.localScale.x - 0.1f;
			Vector3 localScale = myTransform.localScale;
			localScale.x = num;
			myTransform.localScale = localScale;
			float num2 = myTransform.localScale.y - 0.1f;
			Vector3 localScale2 = myTransform.localScale;
			localScale2.y = num2;
			myTransform.localScale = localScale2;
			float num3 = myTransform.localScale.z - 0.1f;
			Vector3 localScale3 = myTransform.localScale;
			localScale3.z = num3;
			myTransform.localScale = localScale3;
		}
		else
		{
			CancelInvoke("Shrink");
			StartGrow();
		}
	}
	
	public virtual void PlayThisSound(AudioClip sound, float randomPitch, float randomVolume, Transform tf)
	{
		GameObject gameObject = new GameObject("StalkSound");
		AudioSource obj = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		obj.clip = sound;
		obj.pitch = randomPitch;
		obj.volume = randomVolume;
		gameObject.transform.parent = tf;
		gameObject.transform.position = tf.position;
		gameObject.tag = "stalksound";
		obj.priority = 70;
		obj.Play();
		UnityEngine.Object.Destroy(gameObject, sound.length + 0.1f);
	}
	
	public virtual void Main()
	{
	}
}
