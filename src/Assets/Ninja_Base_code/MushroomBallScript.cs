/*
 * Keeps a mushroom ball spinning at a random rate each frame. When an object tagged "gluddle"
 * stops touching it, it raises the shared MusicScript.WeWantParticles flag. It also offers a
 * helper that plays a one-shot clip on a temporary object tagged "eggsound".
 */
using UnityEngine;
using System;

[System.Serializable]
public class MushroomBallScript : MonoBehaviour
{
	// Public Variables
	public AudioClip[] ThisSounds;
	public int rx;
	public int ry;
	public int rz;
	public float oriSize;
	public int ThisSoundMax;
	
	// My Variables
	private Transform myTransform;
	private Renderer myRenderer;
	private Rigidbody myRigidbody;	
	
	public void Awake ()
	{
		myTransform = transform;
		myRenderer = renderer;
		myRigidbody = rigidbody;		
	}
				
	public void Start ()
	{
		ThisSoundMax = ThisSounds.Length;
		// Spin rates per axis fall between -20 and 19.
		rx = UnityEngine.Random.Range(-20, 20);
		ry = UnityEngine.Random.Range(-20, 20);
		rz = UnityEngine.Random.Range(-20, 20);
		transform.Rotate(rx, ry, rz);

		oriSize = myTransform.localScale.x;
	}
	
	public void LateUpdate() {
		myTransform.Rotate(MainLevelScript.DeltaTime*rx, MainLevelScript.DeltaTime*ry, MainLevelScript.DeltaTime*rz);
	}
	
	public void OnCollisionExit(Collision other){		
		// Only the end of contact with a gluddle sets the flag, and nothing here clears it.
		if(other.gameObject.tag == "gluddle"){
			MusicScript.WeWantParticles = true;
		}		
	}	
	
	public void PlayThisSound(AudioClip sound, float randomPitch, float randomVolume)
	{
	    // The temporary object is destroyed 0.1 s after the clip finishes.
	    var NewSound=new GameObject("EggSound");
	    var NewAudio=(AudioSource) NewSound.AddComponent(typeof (AudioSource));
	    
	    NewAudio.clip=sound;
	    NewAudio.pitch=randomPitch;
	    NewAudio.volume=randomVolume;
	 
		NewSound.tag="eggsound";
		NewAudio.priority=70;	
	    
	    NewAudio.Play();
	    Destroy(NewSound,sound.length+0.1f);	
	}	
		
	public void Main ()
	{
		
	}
}
