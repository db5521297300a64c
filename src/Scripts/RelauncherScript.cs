/*
 * A spinning trigger that moves the launch point. When the current gluddle's position lies inside
 * its collider, and the gluddle is neither RedEye nor glued, the Launchpad, the arrow and the
 * gluddle move here. The relauncher moves to the Launchpad's old spot, and the level respawns the
 * gluddle. Enter and exit keep InPortal in step by matching the object name.
 */
using UnityEngine;

[System.Serializable]
public class RelauncherScript : MonoBehaviour {
	
	Transform myTransform;
	Renderer myRenderer;
	public AudioClip[] ThisSounds;
	public int ThisSoundMax;
	public AudioClip[] ThisSounds2;
	public int ThisSoundMax2;
	
	
	public int rz;
	public float oriSize;
	public Vector3 oriPos;
	public GameObject Launchpad;
	
	public GameObject ArrowCircle;
	public MainLevelScript MainLevelScript_Clone;
	public GluddleScript GluddleScript_Clone;
	
	public RelauncherScript ()
	{
		
	}
	
	public void Start ()
	{
		myTransform = transform;
		myRenderer = renderer;
		
		// ThisSoundMax2 is not set here, so the range for the second clip comes from its
		// serialized value.
		ThisSoundMax = ThisSounds.Length;
		
		Launchpad = GameObject.Find ("Launchpad");
		MainLevelScript_Clone = Launchpad.GetComponent (typeof(MainLevelScript)) as MainLevelScript;
		
		// Needs an object named "Arrow".
		ArrowCircle = GameObject.Find ("Arrow");
		
		rz = 100;
		
		oriSize = transform.localScale.x;
	}
	
	public void LateUpdate ()
	{
		myTransform.Rotate (0, 0, MainLevelScript.DeltaTime * rz);
	}
	
	public void OnTriggerEnter (Collider other)
	{
		// Matches the default name Unity gives a clone of a "Gluddle" object.
		if (other.transform.name == "Gluddle(Clone)") {
			MainLevelScript_Clone.InPortal = true;
		}
	}
	
	public void OnTriggerExit (Collider other)
	{
		if (other.transform.name == "Gluddle(Clone)") {
			MainLevelScript_Clone.InPortal = false;
		}
	}
	
	public void OnTriggerStay (Collider other)
	{
		if (MainLevelScript_Clone.gluddleClone && other.transform == MainLevelScript_Clone.gluddleClone.transform) {
			// bounds is an axis-aligned box, and only the gluddle's pivot point is tested, so
			// simple overlap is not enough.
			if (this.collider.bounds.Contains (other.transform.position) == true) {
				GluddleScript_Clone = other.gameObject.GetComponent (typeof(GluddleScript)) as GluddleScript;
				if (!GluddleScript_Clone.RedEye && !GluddleScript_Clone.GluddleGlued) {
					MainLevelScript_Clone.InPortal = true;
					// The old Launchpad position is saved with z forced to 10 before anything
					// moves.
					var oldLaunchpadPos = new Vector3 (Launchpad.transform.position.x, Launchpad.transform.position.y, 10);
					Launchpad.transform.position = myTransform.position;
					ArrowCircle.transform.position = myTransform.position;
					// The gluddle is placed before CalcGluddlePos runs. The relauncher then takes
					// the Launchpad's old spot, so the two swap places.
					other.gameObject.transform.position = myTransform.position;
					GluddleScript_Clone.CalcGluddlePos ();
					transform.transform.position = oldLaunchpadPos;
					var pitch = UnityEngine.Random.Range (0.9f, 1.2f);
					PlayThisSound (ThisSounds [UnityEngine.Random.Range (0, ThisSoundMax)], pitch, UnityEngine.Random.Range (0.05f, 0.1f));
					PlayThisSound (ThisSounds2 [UnityEngine.Random.Range (0, ThisSoundMax2)], 1, UnityEngine.Random.Range (0.1f, 0.2f));
					MainLevelScript_Clone.launchCatch = false;
					MainLevelScript_Clone.launchcatchcatch = false;
					MainLevelScript_Clone.clickCatch = false;
					MainLevelScript_Clone.downCatch = false;
					MainLevelScript_Clone.RespawnGluddle ();
					MainLevelScript_Clone.CamWaitFalse ();
					MainLevelScript_Clone.CamLaunchpadCenter = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Tags the sound object "rollerimpactsound", the same tag RollerScript counts, so these sounds
	/// count toward its limit of fewer than two impact sounds.
	/// </summary>
	public void PlayThisSound (AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject soundObject;
		AudioSource thisSound;
		soundObject = new GameObject ("RollSound");
		thisSound = soundObject.AddComponent (typeof(AudioSource)) as AudioSource;
		thisSound.clip = sound;
		thisSound.pitch = randomPitch;
		thisSound.volume = randomVolume;
		soundObject.tag = "rollerimpactsound";
		thisSound.priority = 70;
		thisSound.Play ();
		UnityEngine.Object.Destroy (soundObject, sound.length + 0.1f);
	}
}
