/*
 * A spinning bumper that reacts when any rigidbody stops touching it. A slow mover is pushed away,
 * then 10 scenery points are added, a puff effect is spawned at the starting position, and the
 * bumper destroys itself. Start gives it a random tilt and a spin mostly around y.
 */
using UnityEngine;

[System.Serializable]
public class PuffballScript : MonoBehaviour {
	Transform myTransform;
	Renderer myRenderer;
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
	
	public Material[] bumperskins;
	public ParticleAnimator puff;
	public ParticleAnimator puff_clone;
	public GameObject Launchpad;
	public MainLevelScript MainLevelScript_Clone;
	
	public PuffballScript ()
	{
		
	}
	
	public void Awake ()
	{
		Launchpad = GameObject.Find ("Launchpad");
		MainLevelScript_Clone = Launchpad.GetComponent (typeof(MainLevelScript)) as MainLevelScript;
	}
	
	public void Start ()
	{
		myTransform = transform;
		myRenderer = renderer;
		ThisSoundMax = ThisSounds.Length;
		
		rx = UnityEngine.Random.Range (-20, 20);
		ry = UnityEngine.Random.Range (-20, 20);
		rz = UnityEngine.Random.Range (-20, 20);
		
		myTransform.Rotate (rx, ry, rz);
		
		// After the initial tilt, ry becomes ±80 so the y spin dominates, while rx and rz keep
		// their values from -20 to 19.
		var spinSide = UnityEngine.Random.Range (0, 2);
		if (spinSide == 0) {
			ry = -80;
		} else {
			ry = 80;
		}
		
		// Mass equals the x scale, and pushPower is set to 4, replacing any value set in the
		// Inspector.
		rigidbody.mass = transform.localScale.x;
		oriSize = transform.localScale.x;
		oriPos = transform.position;
		pushRange = oriSize / 2;
		pushPower = 4;
	}
	
	public void LateUpdate ()
	{
		myTransform.Rotate (MainLevelScript.DeltaTime * rx, MainLevelScript.DeltaTime * ry, MainLevelScript.DeltaTime * rz);
	}
	
	public void OnCollisionExit (Collision other)
	{
		if (other.rigidbody) {
			Vector3 pushHere;
			// Multiplying by -1 points the push from the puffball toward the other body. The
			// impulse is distance times 4, applied only below a relative speed of 20.
			if (other.relativeVelocity.magnitude < 20) {
				pushHere = (transform.position - other.transform.position) * -1;
				other.rigidbody.AddForce (pushHere * pushPower, ForceMode.Impulse);
			}
			// Scoring, the puff and destruction happen whatever the impact speed.
			MainLevelScript_Clone.RaiseSceneryScore (10);
			puff_clone = UnityEngine.Object.Instantiate (puff, oriPos, Quaternion.identity) as ParticleAnimator;
			UnityEngine.Object.Destroy (gameObject);
		}	
	}
}
