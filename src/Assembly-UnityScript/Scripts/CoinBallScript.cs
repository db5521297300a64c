/*
 * A ball that pays out coins when hit. Each collision while coinCount is positive adds one to
 * three coins to MainLevelScript.NumOfCoins, depending on impact speed, fires the particle system
 * once per coin and uses up one charge. Skins switch between rest (0), hit (1) and spent (2). When
 * the last charge is gone, the ball either shrinks away and destroys itself or keeps the spent
 * skin, depending on vanish.
 */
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
		// Spinning stops once the coins are used up.
		if (coinCount > 0)
		{
			myTransform.Rotate(MainLevelScript.DeltaTime * rx, MainLevelScript.DeltaTime * ry, MainLevelScript.DeltaTime * rz);
		}
	}
	
	public virtual void OnCollisionEnter(Collision other)
	{
		if (coinCount <= 0)
		{
			return;
		}
		print(other.relativeVelocity.magnitude);
		// Tiers by relative speed: up to 15 gives one coin, above 15 up to 30 gives two, and above
		// 30 gives three. A hit at 20 adds 2 and plays ThisSounds[1], so ThisSounds needs three
		// clips.
		if (!(other.relativeVelocity.magnitude <= 15))
		{
			if (!(other.relativeVelocity.magnitude <= 30))
			{
				// Bursts are staggered 0.2 s apart so that each coin shows as a separate particle
				// burst.
				Invoke("ShowCoin", 0);
				Invoke("ShowCoin", 0.2f);
				Invoke("ShowCoin", 0.4f);
				MainLevelScript.NumOfCoins += 3;
				PlayThisSound(ThisSounds[2], 1f, UnityEngine.Random.Range(0.8f, 0.9f));
			}
			else
			{
				Invoke("ShowCoin", 0);
				Invoke("ShowCoin", 0.2f);
				MainLevelScript.NumOfCoins += 2;
				PlayThisSound(ThisSounds[1], 1f, UnityEngine.Random.Range(0.8f, 0.9f));
			}
		}
		else
		{
			Invoke("ShowCoin", 0);
			MainLevelScript.NumOfCoins++;
			PlayThisSound(ThisSounds[0], 1f, UnityEngine.Random.Range(0.94f, 1f));
		}
		myRenderer.material = coinballskins[1];
		// One charge is spent per hit, whatever the tier.
		coinCount--;
		if (coinCount == 0)
		{
			if (vanish)
			{
				Invoke("ResetSkin", 0.3f);
				// Vanish then runs repeatedly until the scale reaches zero and the object is
				// destroyed.
				InvokeRepeating("Vanish", 0.3f, 0.01f);
			}
			else
			{
				Invoke("TurnOffCoinBall", 0.3f);
			}
		}
		else
		{
			Invoke("ResetSkin", 0.3f);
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
		// Each call trims 0.1 from every axis, so a ball of scale 1 needs about ten calls before
		// Destroy runs.
		if (!(transform.localScale.x <= 0))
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
			UnityEngine.Object.Destroy(gameObject);
		}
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
		UnityEngine.Object.Destroy(soundObject, sound.length + 0.1f);
	}
	
	public virtual void Main()
	{
	}
}
