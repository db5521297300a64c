/*
 * Acts as the play-area boundary trigger: a collider leaving it is removed only when its position
 * is really outside the box bounds. The gluddle held in MainLevelScript's gluddleClone, unless
 * RedEye or Float is set, gets a falloff sound, a pickup release, a music change and a respawn
 * through SpawnGluddle. Other gluddles just lose their pickup. Other objects not named Pickup have
 * their audio stopped. Destruction is skipped while MainLevelScript.state is 3. Start requires an
 * object named Launchpad.
 */
using UnityEngine;

[System.Serializable]
public class BorderBoxScript : MonoBehaviour {
	
	public GameObject globLaunchpad;
	public AudioClip[] FalloffSounds;

	public MainLevelScript MainLevelScript_Clone;
	public GluddleScript GluddleScript_Clone;
	public GameObject Launchpad_Clone;
	public GameObject Gluddle_Clone;

	public void Awake () {
	}


	public void Start () {

		Launchpad_Clone = GameObject.Find("Launchpad");
		if (Launchpad_Clone) MainLevelScript_Clone = Launchpad_Clone.GetComponent(typeof(MainLevelScript)) as MainLevelScript;

	}


	public void OnTriggerExit (Collider other) 
	{
		
		// An exit can be reported while the object's pivot is still inside the box. Those cases
		// are only logged and nothing is destroyed.
		if(collider.bounds.Contains(other.transform.position)==false)
		{
		
			if (other.CompareTag("gluddle")) {
				
				GluddleScript_Clone = other.GetComponent(typeof(GluddleScript)) as GluddleScript;
				
				// Comparing transforms separates the gluddle held in gluddleClone from any other
				// gluddle.
				if (MainLevelScript_Clone.gluddleClone) if (other.transform == MainLevelScript_Clone.gluddleClone.transform)
				{
					
					// if falloff during red eye or float don't do anything, because this is when a user bullseyes the Gluddle because it is going to do some magic!
					if (GluddleScript_Clone.RedEye == false && GluddleScript_Clone.Float == false)
					{
						MusicScript xMusicScript = Camera.main.GetComponent(typeof(MusicScript)) as MusicScript;

						// Do not make stiekemtochniet if musicstate is already final or bullseye
						if (xMusicScript.MusicState == 3 || xMusicScript.MusicState == 9)
						{
							if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log ("No Falloff because Bullseye or Endlevel!");
							// niks doen, muziek niet verstoppen tussen waterval/bullseye/final en ook het stiekemtochniet niet callen!
						}
						else
						{
							// State 4 is temporary: StiekumTochNiet sets it to 2 one second later,
							// unless it has become 9 by then.
							xMusicScript.MusicState = 4;
							Invoke("StiekumTochNiet", 1);
							
							if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log ("stiekemtochniet music from borderbox");

						}
						
						// The falloff sound plays even when the music branch above did nothing.
						PlaySound (FalloffSounds[ Random.Range(0, FalloffSounds.Length) ], transform, Random.Range(0.88f, 0.96f), Random.Range(0.15f, 0.25f));

						// Unhook the Pickup
						if (GluddleScript_Clone.Pickup != 0) {
							if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log ("unhook pickup from Gluddle");
							GluddleScript_Clone.ReleasePickup();
						}
						
						// In state 3 the gluddle is kept, but SpawnGluddle below is still started.
						if (MainLevelScript_Clone.state != 3)
							Destroy(other.gameObject);
						
						// Spawn gluddle
						if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log ("borderbox destroy gluddle " + other.gameObject);
						
						// Launchpad is looked up again here rather than reusing
						// MainLevelScript_Clone from Start.
						globLaunchpad = GameObject.Find("Launchpad");
		
						MainLevelScript yMainLevelScript = globLaunchpad.GetComponent(typeof(MainLevelScript)) as MainLevelScript;
		
						StartCoroutine( yMainLevelScript.SpawnGluddle() );


					
					} 
				}
				else {
					// This null check lets a gluddle without a GluddleScript go straight to
					// destruction.
					if (GluddleScript_Clone)
						if (GluddleScript_Clone.Pickup != 0) {
							if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log ("unhook pickup from Gluddle");
							GluddleScript_Clone.ReleasePickup();
						}
					
					if (MainLevelScript_Clone.state != 3)
						Destroy(other.gameObject);
					if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log ("BorderBox destroyed a gluddle, so do not spawn!" );
				}
			}
			else {
				// Pickups are recognised by object name here, not by tag.
				if(other.gameObject.name != "Pickup")
				{
					// Objects tagged stalker get a louder falloff sound, with volume 0.30 to 0.4.
					if(other.gameObject.CompareTag("stalker")) PlaySound ( FalloffSounds[ Random.Range(0, FalloffSounds.Length) ] , transform, Random.Range(0.88f, 0.96f), Random.Range(0.30f, 0.4f) );
					
					// Stopping the object's AudioSource silences it at once, before the delayed
					// Destroy takes effect.
					if (other.gameObject.GetComponent(typeof(AudioSource)) )
						other.gameObject.audio.Stop();
					if (MainLevelScript_Clone.state != 3)
						Destroy(other.gameObject);													// Dit is om te voorkomen dat rollende dingen blijven in het oneindige..
				}
			}
		}
		else
		{
			if (UnityEngine.Debug.isDebugBuild) UnityEngine.Debug.Log ("BorderBox wanted to delete " + other.gameObject + " but this is just not right!");
		}
	}

	public void StiekumTochNiet(){
		MusicScript xMusicScript = Camera.main.GetComponent(typeof(MusicScript)) as MusicScript;
		if (xMusicScript.MusicState != 9)
			xMusicScript.MusicState = 2;
	}
	
	public void PlaySound (AudioClip sound, Transform tf, float randomPitch, float randomVolume) {
		GameObject go = new GameObject("Oi Falloff (Sound)");
		AudioSource source = (AudioSource) go.AddComponent(typeof(AudioSource));
		source.clip = sound;
		source.pitch = randomPitch;
		source.volume = randomVolume;
		go.transform.parent = tf;
		go.transform.position = tf.position;
		// Priority 1 ranks this sound near the top when Unity limits how many voices play.
		source.priority = 1;
		source.Play();

		Destroy(go, sound.length + 0.1f);
	}

}
