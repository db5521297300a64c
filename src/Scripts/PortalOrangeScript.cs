/*
 * Every second frame the portal spins and pulls nearby rigidbodies toward its centre with a force
 * of constant size. A body that comes close is held at the centre and shrunk step by step. Once it
 * is tiny, it is moved to a random object tagged "blueportal", and tagged objects are told to
 * StartGrow there. The gluddle also raises the scenery score, is hidden and frozen, and plays an
 * extra portal sound. Throughout, MainLevelScript.InPortal tracks whether the gluddle is inside
 * noGoRange.
 */
using UnityEngine;

[System.Serializable]
public class PortalOrangeScript : MonoBehaviour {
	public float noGoRange;
	public float suckRange;
	public float suckPower;
	public AudioClip[] thisSounds;
	public AudioClip[] PortalSounds;
	public GluddleScript gluddleScript;
	public MainLevelScript mainLevelScript;
	public EggScript eggScript;
	public BullsEyeScript bullseyeScript;
	public RollerScript rollerScript;
	public MagnetBlueScript magnetblueScript;
	public MagnetRedScript magnetredScript;
	public DuplicatorBallScriptOi LadyOiScript;
	Transform myTransform;
	/// <summary>
	/// Alternates between 0 and 1 so the attraction pass runs only every other Update; a frame at 0
	/// just increments it.
	/// </summary>
	public int Halfrate = 0;
	public GameObject Launchpad;
	public MainLevelScript MainLevelScript_Clone;
	
	public PortalOrangeScript ()
	{
		
	}
	
	public void Awake ()
	{
		// Awake needs an object named "Launchpad" carrying a MainLevelScript; Start looks the same
		// component up again into mainLevelScript.
		Launchpad = GameObject.Find ("Launchpad");
		MainLevelScript_Clone = Launchpad.GetComponent (typeof(MainLevelScript)) as MainLevelScript;
		myTransform = transform;
	}
	
	public void Start ()
	{
		mainLevelScript = GameObject.Find ("Launchpad").GetComponent (typeof(MainLevelScript)) as MainLevelScript;
		// Start runs once, so the boost never compounds: with slow mode off, a suckPower of 10
		// becomes 16.5.
		if (!MainLevelScript.EnableSlowMode) {
			suckPower *= 1.65f;
		}
	}
	
	public void Update ()
	{
		if (Halfrate == 1) {
			// Rotation is applied only on processed frames, so the effective spin is about half of
			// DeltaTime * 200 per frame.
			myTransform.Rotate (0, 0, MainLevelScript.DeltaTime * 200);
			// The search radius is twice suckRange. The portal's own rigidbody is skipped by the
			// check below.
			var colliders = Physics.OverlapSphere (myTransform.position, suckRange * 2);
			// Collects rigidbodies already handled this pass, so a body with several colliders is
			// pulled and shrunk only once.
			var seenBodies = new UnityScript.Lang.Array ();
			for (int i = 0; i < colliders.Length; i++) {
				if (colliders [i].attachedRigidbody && colliders [i].attachedRigidbody != rigidbody) {
					var same = false;
					for (int k = 0; k < seenBodies.length; k++) {
						if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (colliders [i].attachedRigidbody, seenBodies [k])) {
							same = true;
							break;
						}
					}
					if (same) {
						continue;
					}
					seenBodies.Add (colliders [i].attachedRigidbody);
					// dir runs from the body to the portal and is not normalized; its length
					// equals dist.
					var dir = transform.position - colliders [i].transform.position;
					
					var dist = dir.magnitude;
					// While the gluddle is in range, its velocity and rotation are recorded every
					// pass, and InPortal follows whether it is inside noGoRange.
					if (mainLevelScript.gluddleClone && colliders [i].gameObject.transform == mainLevelScript.gluddleClone.transform) {
						var hitGluddle = colliders [i].GetComponent (typeof(GluddleScript)) as GluddleScript;
						hitGluddle.VeloBeforePortal = colliders [i].rigidbody.velocity;
						hitGluddle.RotationBeforePortal = colliders [i].rigidbody.rotation;
						if (dist < noGoRange) {
							mainLevelScript.InPortal = true;
						} else {
							mainLevelScript.InPortal = false;
						}
					}
					
					// Within 1.8 units the body is stopped, pinned to the portal centre at z = 10
					// and shrunk by 0.2 per axis per pass. A scale of 1 goes 0.8, 0.6, 0.4, 0.2
					// and then about 0, below 0.1, on the fifth pass, about ten frames.
					if (dist < 1.8f) {
						// Velocity is zeroed only when the collider has its own rigidbody, not
						// just an attached one on a parent.
						if (colliders [i].rigidbody) {
							colliders [i].rigidbody.velocity = new Vector3 (0, 0, 0);
						}
						colliders [i].transform.position = new Vector3(transform.position.x, transform.position.y, 10);
						Vector3 shrunk = colliders [i].transform.localScale;
						shrunk.x = shrunk.x - 0.2f;
						shrunk.y = shrunk.y - 0.2f;
						shrunk.z = shrunk.z - 0.2f;
						colliders [i].transform.localScale = shrunk;
						
						if (colliders [i].transform.localScale.x < 0.1f) {
							// At least one "blueportal" object must exist. Random.Range with int
							// bounds excludes the maximum, so the index stays within the array.
							var bluePortals = GameObject.FindGameObjectsWithTag ("blueportal");
							var blueWormHole = bluePortals [UnityEngine.Random.Range (0, bluePortals.Length)];
							// The x offset is forced to be non-zero, while the y offset may be
							// exactly zero.
							var offsetX = UnityEngine.Random.Range (-0.01f, 0.01f);
							if (offsetX == 0) {
								offsetX = 0.01f;
							}
							var offsetY = UnityEngine.Random.Range (-0.01f, 0.01f);
							colliders [i].transform.position = new Vector3(blueWormHole.transform.position.x + offsetX, blueWormHole.transform.position.y + offsetY, 10);
							mainLevelScript.InPortal = false;
							// The tag picks which component gets StartGrow; "stalker" uses
							// Crawler. Tags not listed get no StartGrow call here, so nothing in
							// this script restores their scale.
							switch (colliders [i].gameObject.tag) {
							case "egg":
								var egg = colliders [i].GetComponent (typeof(EggScript)) as EggScript;
								egg.StartGrow ();
								break;
							case "gluddle":
								var hitGluddle = colliders [i].GetComponent (typeof(GluddleScript)) as GluddleScript;
								GluddleScript.GluddleVisible = false;
								MainLevelScript_Clone.RaiseSceneryScore (3);
								// The gluddle's position is frozen on arrival, and it plays a
								// portal sound in addition to the common one below.
								colliders [i].rigidbody.constraints = RigidbodyConstraints.FreezePosition;
								if (hitGluddle) {
									hitGluddle.StartGrow ();
								}
								PlayThisSound (PortalSounds [UnityEngine.Random.Range (0, PortalSounds.Length)], 1, UnityEngine.Random.Range (0.17f, 0.25f));
								break;
							case "stalker":
								var stalker = colliders [i].GetComponent (typeof(Crawler)) as Crawler;
								stalker.StartGrow ();
								break;
							case "bullseye":
								var bull = colliders [i].GetComponent (typeof(BullsEyeScript)) as BullsEyeScript;
								bull.StartGrow ();
								break;
							case "roller":
								var roller = colliders [i].GetComponent (typeof(RollerScript)) as RollerScript;
								roller.StartGrow ();
								break;
							case "magnetblue":
								var magnetBlue = colliders [i].GetComponent (typeof(MagnetBlueScript)) as MagnetBlueScript;
								magnetBlue.StartGrow ();
								break;
							case "magnetred":
								var magnetRed = colliders [i].GetComponent (typeof(MagnetRedScript)) as MagnetRedScript;
								magnetRed.StartGrow ();
								break;
							case "duplicatorballladyoi":
								var ladyOi = colliders [i].GetComponent (typeof(DuplicatorBallScriptOi)) as DuplicatorBallScriptOi;
								ladyOi.StartGrow ();
								break;
							default:
								break;
							}
							// Every swallowed body plays one of thisSounds after the switch, at
							// pitch 1 and a low random volume.
							PlayThisSound (thisSounds [UnityEngine.Random.Range (0, thisSounds.Length)], 1, UnityEngine.Random.Range (0.1f, 0.16f));
						}
					} else {
						// Because dir has length dist, the force always has magnitude suckPower.
						// For example, dist 4 and suckPower 10 give dir * 2.5, a force of 10. The
						// 1.8 branch above also keeps dist away from zero.
						colliders [i].attachedRigidbody.AddForce (dir * (suckPower / dist));
					}
				}
			}
			Halfrate = 0;
		} else {
			Halfrate++;
		}
	}
	
	/// <summary>
	/// Plays a clip on a temporary GameObject holding an AudioSource, destroyed 0.1 s after the
	/// clip length; the pitch argument is applied as is.
	/// </summary>
	public void PlayThisSound (AudioClip sound, float randomPitch, float randomVolume)
	{
		GameObject soundObject;
		AudioSource thisSound;
		soundObject = new GameObject ("Temporary GameObject (Sound)");
		thisSound = (soundObject.AddComponent (typeof(AudioSource)) as AudioSource);
		thisSound.clip = sound;
		thisSound.pitch = randomPitch;
		thisSound.volume = randomVolume;
		thisSound.priority = 20;
		thisSound.Play ();
		UnityEngine.Object.Destroy (soundObject, sound.length + 0.1f);
	}
}
