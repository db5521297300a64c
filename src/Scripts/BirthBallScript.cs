using UnityEngine;

[System.Serializable]
public class BirthBallScript : MonoBehaviour {
	
	public int rx;
	public int ry;
	public int rz;
	public float oriSize;
	public Vector3 oriPos;
	public GameObject BirthBall;
	public GameObject BirthBall_clone;

	public GluddleScript GluddleScript_clone;
	public bool Split;
	
	Transform myTransform;
	Renderer myRenderer;
	Rigidbody myRigidbody;
	
	public AudioClip ThisSound;
	public AudioClip FlrrrtSound;
	
	// Use this for initialization
	public void Awake () {
		
		myTransform = transform;
		myRenderer = renderer;	
		myRigidbody = rigidbody;
		
	}
	
	public void Start () {
		
		// Set random rotation
		rx = Random.Range(-20, 20);
		ry = Random.Range(-20, 20);
		rz = Random.Range(-20, 20);
		myTransform.Rotate(rx, ry, rz);
		
		// Set random size
		oriSize = Random.Range(2.0f, 4.0f);
		oriPos = transform.position;
		
		myRigidbody.mass = oriSize;
		
		Split = false;
		
		InvokeRepeating("Grow", 0.01f, 0.01f);
		
	}
	
	// Keep the ball on a fixed z and shrink it away when it moves too fast
	public void LateUpdate () { 
	
		// Keep z fixed
		var FixedWorldBote = 10;
		Vector3 LB = myTransform.position;
		LB.z = FixedWorldBote;
		myTransform.position = LB;
	
	
		if (myTransform.rigidbody.velocity.magnitude > 16 && !IsInvoking("Shrink"))
		{
			StartShrink();
		}
		
	}
	
	// Spawn a new ball when a gluddle leaves the collision, if splitting is allowed.
	public void OnCollisionExit ( Collision other ){
		
		if(other.gameObject.tag == "gluddle" && Split == true) {
			
			GluddleScript_clone = other.gameObject.GetComponent(typeof(GluddleScript)) as GluddleScript;
			if(GluddleScript_clone.Freeze != true) {
			
				PlayThisSound(ThisSound, Random.Range(0.7f, 1.0f), Random.Range(0.05f, 0.1f));
			
				Vector3 LB = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f));
			
				BirthBall_clone = Instantiate(BirthBall, myTransform.position + LB, Quaternion.identity) as GameObject;
				BirthBall_clone.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			
				// Do not allow new spawn until 3 seconds later
				Split = false;
				Invoke("AllowSplit", 3.0f);

			}
		}
	}
	
	public void AllowSplit(){
		
		Split = true;
		
	}

	public void Grow () {
		
		print ("grow!");
		
		if(transform.localScale.x < oriSize)
		{
			
			var elementX = myTransform.localScale.x + 0.05f;
			Vector3 AA = myTransform.localScale;
			AA.x = elementX;
			myTransform.localScale = AA;

			var elementY = myTransform.localScale.y + 0.05f;
			Vector3 BB = myTransform.localScale;
			BB.y = elementY;
			myTransform.localScale = BB;

			var elementZ = myTransform.localScale.z + 0.05f;
			Vector3 CC = myTransform.localScale;
			CC.z = elementZ;
			myTransform.localScale = CC;

		}
		else 
		{
			
			var elementX = oriSize;
			Vector3 AA = myTransform.localScale;
			AA.x = elementX;
			myTransform.localScale = AA;

			var elementY = oriSize;
			Vector3 BB = myTransform.localScale;
			BB.y = elementY;
			myTransform.localScale = BB;

			var elementZ = oriSize;
			Vector3 CC = myTransform.localScale;
			CC.z = elementZ;
			myTransform.localScale = CC;
			
			CancelInvoke("Grow");
			
			Split = true;
			
		}
		
	}
	
	public void Shrink () {
		
		print ("shrink!");
		
		if(transform.localScale.x > 0.1f)
		{
			
			var elementX = myTransform.localScale.x - 0.1f;
			Vector3 AA = myTransform.localScale;
			AA.x = elementX;
			myTransform.localScale = AA;

			var elementY = myTransform.localScale.y - 0.1f;
			Vector3 BB = myTransform.localScale;
			BB.y = elementY;
			myTransform.localScale = BB;

			var elementZ = myTransform.localScale.z - 0.1f;
			Vector3 CC = myTransform.localScale;
			CC.z = elementZ;
			myTransform.localScale = CC;
			
		}
		else 
		{
							
			Destroy(gameObject);
			CancelInvoke("Shrink");
			
		}
		
	}
	
	public void StartShrink () {
		
		PlayThisSound(FlrrrtSound, Random.Range(0.7f, 1.0f), Random.Range(0.05f, 0.1f));
		
		InvokeRepeating("Shrink", 0.01f, 0.01f);
	}
	
	// SFX
	public void PlayThisSound (AudioClip sound, float randomPitch, float randomVolume) {
		GameObject go = new GameObject("BirthballSound");
		AudioSource source = (AudioSource) go.AddComponent(typeof(AudioSource));
		source.clip = sound;
		source.pitch = randomPitch;
		source.volume = randomVolume;
		source.priority = 200;
		source.Play();
		Destroy(go, sound.length + 0.1f);
	}
	
}
