using System;
using UnityEngine;

[Serializable]
public class CoinBallScript : MonoBehaviour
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

	public Material[] coinballskins;

	public int coinCount;

	public bool vanish;

	public virtual void Start()
	{
		myTransform = transform;
		myRenderer = renderer;
		ThisSoundMax = ThisSounds.Length;
		rx = UnityEngine.Random.Range(-20, 20);
		ry = UnityEngine.Random.Range(-20, 20);
		rz = UnityEngine.Random.Range(-20, 20);
		myTransform.Rotate(rx, ry, rz);
		oriSize = transform.localScale.x;
		oriPos = transform.position;
	}
	
	public virtual void LateUpdate()
	{
		if (coinCount > 0)
		{
			myTransform.Rotate(MainLevelScript.Timenow * rx, MainLevelScript.Timenow * ry, MainLevelScript.Timenow * rz);
		}
	}
	
	public virtual void OnCollisionEnter(Collision other)
	{
		if (coinCount <= 0)
		{
			return;
		}
		print(other.relativeVelocity.magnitude);
		if (!(other.relativeVelocity.magnitude <= 15))
		{
			if (!(other.relativeVelocity.magnitude <= 30))
			{
				Invoke("ShowCoin", (float)0);
				Invoke("ShowCoin", (float)0.2);
				Invoke("ShowCoin", (float)0.4);
				MainLevelScript.NumOfCoins += 3;
				PlayThisSound(ThisSounds[2], 1f, UnityEngine.Random.Range(0.8f, 0.9f));
			}
			else
			{
				Invoke("ShowCoin", (float)0);
				Invoke("ShowCoin", (float)0.2);
				MainLevelScript.NumOfCoins += 2;
				PlayThisSound(ThisSounds[1], 1f, UnityEngine.Random.Range(0.8f, 0.9f));
			}
		}
		else
		{
			Invoke("ShowCoin", (float)0);
			MainLevelScript.NumOfCoins++;
			PlayThisSound(ThisSounds[0], 1f, UnityEngine.Random.Range(0.94f, 1f));
		}
		myRenderer.material = coinballskins[1];
		coinCount--;
		if (coinCount == 0)
		{
			if (vanish)
			{
				Invoke("ResetSkin", (float)0.3);
				InvokeRepeating("Vanish", (float)0.3, 0.01f);
			}
			else
			{
				Invoke("TurnOffCoinBall", (float)0.3);
			}
		}
		else
		{
			Invoke("ResetSkin", (float)0.3);
		}
	}
	
	public virtual void ShowCoin()
	{
		particleSystem.Play();
	}
	
	public virtual void ResetSkin()
	{
		myRenderer.material = coinballskins[0];
	}
	
	public virtual void TurnOffCoinBall()
	{
		myRenderer.material = coinballskins[2];
	}
	
	public virtual void Vanish()
	{
		if (!(transform.localScale.x <= 0))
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
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	public virtual void PlayThisSound(AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject gameObject = new GameObject("RollSound");
		AudioSource obj = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		obj.clip = sound;
		obj.pitch = randomPitch;
		obj.volume = randomVolume;
		gameObject.tag = "rollerimpactsound";
		obj.priority = 70;
		obj.Play();
		UnityEngine.Object.Destroy(gameObject, sound.length + 0.1f);
	}
	
	public virtual void Main()
	{
	}
}
