/*
 * Controls a kinematic figure without gravity that hops with the music. It shares the skin layout
 * in banks of seven: normal at gluddleIdentity, hit flash at +7 and red-eye at +14. Each
 * LateUpdate spins figures that are not red-eyed about y. Once the music clock is within 0.05 s of
 * the beat time, it calls MoveUp, which lifts the figure and schedules MoveDown to lower it by the
 * same amount 0.2 s later.
 */
using UnityEngine;

public class FrozenGluddletronScript : MonoBehaviour 
{
	private	Transform	myTransform;
	private	Renderer	myRenderer;
	private	Rigidbody	myRigidbody;
	
	public MusicScript	musicScript;
	
	public float randomjump;
	
	public int gluddleIdentity;
	public Material[]	gluddleSkins;
	public Vector3 RotateSpeed;
	public bool RedEye;
	public bool GluddleStuck;
	public bool Float;
	
	public int rx;
	public int ry;
	public int rz;
	
/*=====================================*/
	
	public void Awake()
	{
		myTransform = transform;
		myRenderer = renderer;
		myRigidbody = rigidbody;
		
		musicScript = (MusicScript) Camera.main.GetComponent(typeof(MusicScript));
		
		// Each instance picks its own hop height from 0.05 to 0.08, so hop heights differ between
		// figures.
		randomjump = Random.Range(0.05f, 0.08f);
	}

	/*=====================================*/

	public void Start()
	{
    	myRigidbody.useGravity = false;
    	myRigidbody.isKinematic = true;
		myRigidbody.drag = 1;
		
		GluddleStuck = false;
		Float = false;

		if (!RedEye)
		{
			rx = Random.Range(-20, 20);
			ry = Random.Range(-20, 20);
			rz = Random.Range(-20, 20);
			
			// Spins at 100 degrees per second around y; only the z tilt is applied at start.
			RotateSpeed = new Vector3(0, 100, 0);
			
			myTransform.Rotate(0, 0, rz);
			
			myRenderer.material = gluddleSkins[gluddleIdentity];
		}
		else
		{
			// Red-eye skins start 14 places after the normal one, so identity 2 uses skin 16.
			myRenderer.material = gluddleSkins[gluddleIdentity + 14];
			
			int facingRotation = Random.Range(170, 190);
			myTransform.eulerAngles = new Vector3(0, facingRotation, 0);
		}
	}

	/*=====================================*/
	
	public void LateUpdate()
	{
		if (!RedEye)
			myTransform.Rotate(RotateSpeed.x * MainLevelScript.DeltaTime, RotateSpeed.y * MainLevelScript.DeltaTime, RotateSpeed.z * MainLevelScript.DeltaTime);
		
		// This condition can hold for several frames. Each MoveUp is paired with its own MoveDown
		// of the same randomjump, so the figure always returns to its starting height.
		if (MusicScript.Timetime > MusicScript.BeatTime - 0.05f) 
		{
			MoveUp();
		}
	}

	/*=====================================*/
	
	public void MoveUp()
	{
		Invoke("MoveDown", 0.2f);
		Vector3 jumpPosition = myTransform.position;
		jumpPosition.y += randomjump;
		myTransform.position = jumpPosition;
	}
	
	/*=====================================*/
	
	public void MoveDown()
	{
		Vector3 jumpPosition = myTransform.position;
		jumpPosition.y -= randomjump;
		myTransform.position = jumpPosition;
	}
	
	/*=====================================*/
	
	public void OnCollisionEnter(Collision other)
	{
		if (!RedEye)
		{
			// Shows the hit flash skin; ResetGluddleSkin brings back the normal one 0.2 to 0.4 s
			// later.
			myRenderer.material = gluddleSkins[gluddleIdentity + 7];
			
			Invoke("ResetGluddleSkin", Random.Range(0.2f, 0.4f) );
		}
	}
	
	/*=====================================*/

	public void GrowCollider()
	{
		// Requires a SphereCollider; 1.5 is three times the 0.5 that ShrinkCollider sets.
		SphereCollider searchedcollider = (SphereCollider) GetComponent(typeof(SphereCollider));
		searchedcollider.radius = 1.5f;
	}
	
	/*=====================================*/
	
	public void ShrinkCollider()
	{
		SphereCollider searchedcollider = (SphereCollider) GetComponent(typeof(SphereCollider));
		searchedcollider.radius = 0.5f;
	}
	
	/*=====================================*/

	public void ResetGluddleSkin()
	{
		myRenderer.material = gluddleSkins[gluddleIdentity];
	}

	/*=====================================*/

}
