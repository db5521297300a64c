/*
 * A switch ball that turns on at its first collision with an object tagged "gluddle". It adds
 * itself to the count in the MainLevelScript found on the Launchpad object and asks that script to
 * check the switch balls. Puff leaves a particle clone in its place and destroys the ball. The off
 * sound plays on a temporary object.
 */
using UnityEngine;

[System.Serializable]
public class SwitchBallScript : MonoBehaviour {
	public AudioClip OffSound;
	public ParticleAnimator puff;
	public ParticleAnimator puff_clone;
	public bool SwitchedOn;
	public GameObject Launchpad;
	public MainLevelScript MainLevelScript_Clone;
	
	public SwitchBallScript ()
	{
		
	}
	
	public void Awake ()
	{
		Launchpad = GameObject.Find ("Launchpad");
		// The Launchpad object must exist when Awake runs, because each collision uses the script
		// fetched here.
		MainLevelScript_Clone = Launchpad.GetComponent (typeof(MainLevelScript)) as MainLevelScript;
	}
	
	public void OnCollisionEnter (Collision other)
	{
		// SwitchedOn keeps one ball from being counted twice.
		if (!SwitchedOn && other.gameObject.CompareTag ("gluddle")) {
			SwitchedOn = true;
			MainLevelScript_Clone.SwitchBallOnCount++;
			MainLevelScript_Clone.CheckSwitchBalls ();
		}
	}
	
	public void Puff ()
	{
		puff_clone = UnityEngine.Object.Instantiate (puff, transform.position, Quaternion.identity) as ParticleAnimator;
		UnityEngine.Object.Destroy (gameObject);
	}
	
	public void PlaySwitchBallOffSound ()
	{
		GameObject soundObject;
		AudioSource thisSound;
		soundObject = new GameObject ("SwitchBall (Off Sound)");
		thisSound = (soundObject.AddComponent (typeof(AudioSource)) as AudioSource);
		thisSound.clip = OffSound;
		thisSound.priority = 70;
		thisSound.Play ();
		// The temporary object outlives its clip by 0.1 seconds.
		UnityEngine.Object.Destroy (soundObject, OffSound.length + 0.1f);
	}
}
