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
	public int Halfrate = 0;
	public GameObject Launchpad;
	public MainLevelScript MainLevelScript_Clone;
	
	public PortalOrangeScript ()
	{
		
	}
	
	public void Awake ()
	{
		Launchpad = GameObject.Find ("Launchpad");
		MainLevelScript_Clone = Launchpad.GetComponent (typeof(MainLevelScript)) as MainLevelScript;
		myTransform = transform;
	}
	
	public void Start ()
	{
		GameObject obj;
		obj = GameObject.Find ("Launchpad");
		mainLevelScript = (obj.GetComponent (typeof(MainLevelScript)) as MainLevelScript);
		if (!MainLevelScript.EnableSlowMode) {
			suckPower *= 1.65f;
		}
	}
	
	public void Update ()
	{
		if (Halfrate == 1) {
			myTransform.Rotate (0, 0, MainLevelScript.Timenow * 200);
			var colliders = Physics.OverlapSphere (myTransform.position, suckRange * 2);
			var gr = new UnityScript.Lang.Array ();
			for (int gs = 0; gs < colliders.Length; gs++) {
				if (colliders [gs].attachedRigidbody && colliders [gs].attachedRigidbody != rigidbody) {
					var same = false;
					for (int gs2 = 0; gs2 < gr.length; gs2++) {
						if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (colliders [gs].attachedRigidbody, gr [gs2])) {
							same = true;
							break;
						}
					}
					if (same) {
						continue;
					}
					gr.Add (colliders [gs].attachedRigidbody);
					var dir = transform.position - colliders [gs].transform.position;
					
					var dist = dir.magnitude;
					if (mainLevelScript.gluddleClone && colliders [gs].gameObject.transform == mainLevelScript.gluddleClone.transform) {
						var gluddleScript = colliders [gs].GetComponent (typeof(GluddleScript)) as GluddleScript;
						gluddleScript.VeloBeforePortal = colliders [gs].rigidbody.velocity;
						gluddleScript.RotationBeforePortal = colliders [gs].rigidbody.rotation;
						if (dist < noGoRange) {
							mainLevelScript.InPortal = true;
						} else {
							mainLevelScript.InPortal = false;
						}
					}
					
					if (dist < 1.8f) {
						if (colliders [gs].rigidbody) {
							colliders [gs].rigidbody.velocity = new Vector3 (0, 0, 0);
						}
						colliders [gs].transform.position = new Vector3(transform.position.x, transform.position.y, 10);
						Vector3 shrunk = colliders [gs].transform.localScale;
						shrunk.x = shrunk.x - 0.2f;
						shrunk.y = shrunk.y - 0.2f;
						shrunk.z = shrunk.z - 0.2f;
						colliders [gs].transform.localScale = shrunk;
						
						if (colliders [gs].transform.localScale.x < 0.1f) {
							var balllocs = GameObject.FindGameObjectsWithTag ("blueportal");
							var blueWormHole = balllocs [UnityEngine.Random.Range (0, balllocs.Length)];
							var balltelex = UnityEngine.Random.Range (-0.01f, 0.01f);
							if (balltelex == 0) {
								balltelex = 0.01f;
							}
							var balltelez = UnityEngine.Random.Range (-0.01f, 0.01f);
							colliders [gs].transform.position = new Vector3(blueWormHole.transform.position.x + balltelex, blueWormHole.transform.position.y + balltelez, 10);
							mainLevelScript.InPortal = false;
							switch (colliders [gs].gameObject.tag) {
							case "egg":
								var eggScript = colliders [gs].GetComponent (typeof(EggScript)) as EggScript;
								eggScript.StartGrow ();
								break;
							case "gluddle":
								var gluddleScript = colliders [gs].GetComponent (typeof(GluddleScript)) as GluddleScript;
								GluddleScript.GluddleVisible = false;
								MainLevelScript_Clone.RaiseSceneryScore (3);
								colliders [gs].rigidbody.constraints = RigidbodyConstraints.FreezePosition;
								if (gluddleScript) {
									gluddleScript.StartGrow ();
								}
								PlayThisSound (PortalSounds [UnityEngine.Random.Range (0, PortalSounds.Length)], 1, UnityEngine.Random.Range (0.17f, 0.25f));
								break;
							case "stalker":
								var stalkerScript = colliders [gs].GetComponent (typeof(Crawler)) as Crawler;
								stalkerScript.StartGrow ();
								break;
							case "bullseye":
								var bullseyeScript = colliders [gs].GetComponent (typeof(BullsEyeScript)) as BullsEyeScript;
								bullseyeScript.StartGrow ();
								break;
							case "roller":
								var rollerScript = colliders [gs].GetComponent (typeof(RollerScript)) as RollerScript;
								rollerScript.StartGrow ();
								break;
							case "magnetblue":
								var magnetblueScript = colliders [gs].GetComponent (typeof(MagnetBlueScript)) as MagnetBlueScript;
								magnetblueScript.StartGrow ();
								break;
							case "magnetred":
								var magnetredScript = colliders [gs].GetComponent (typeof(MagnetRedScript)) as MagnetRedScript;
								magnetredScript.StartGrow ();
								break;
							case "duplicatorballladyoi":
								var ladyOiScript = colliders [gs].GetComponent (typeof(DuplicatorBallScriptOi)) as DuplicatorBallScriptOi;
								ladyOiScript.StartGrow ();
								break;
							default:
								break;
							}
							PlayThisSound (thisSounds [UnityEngine.Random.Range (0, thisSounds.Length)], 1, UnityEngine.Random.Range (0.1f, 0.16f));
						}
					} else {
						colliders [gs].attachedRigidbody.AddForce (dir * (suckPower / dist));
					}
				}
			}
			Halfrate = 0;
		} else {
			Halfrate++;
		}
	}
	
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
