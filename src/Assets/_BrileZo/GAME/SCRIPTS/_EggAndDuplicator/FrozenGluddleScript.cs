/*
 * Controls a kinematic figure without gravity, whose look comes from gluddleSkins in banks of
 * seven. The normal skin is at gluddleIdentity, the short hit flash at +7 and the red-eye skin at
 * +14, so identity 3 uses skins 3, 10 and 17. Red-eye figures face roughly backward and stay
 * still. Other figures spin about y and flash when hit.
 */
using UnityEngine;

public class FrozenGluddleScript : MonoBehaviour 
{
	private	Transform	myTransform;
	private	Renderer	myRenderer;
	private	Rigidbody	myRigidbody;
	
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
	}

	/*=====================================*/

	public void Start()
	{
    	myRigidbody.useGravity = false;
    	myRigidbody.isKinematic = true;
		myRigidbody.drag = 1;
		
		GluddleStuck = false;
		Float = false;

		// RedEye must be set before Start. It picks the branch here and also turns off the spin
		// and the hit flash later.
		if (!RedEye)
		{
			rx = Random.Range(-20, 20);
			ry = Random.Range(-20, 20);
			rz = Random.Range(-20, 20);
			
			// The spin is 20 degrees per second around y; rx, ry and rz only set the starting
			// tilt.
			RotateSpeed = new Vector3(0, 20, 0);
			
			myTransform.Rotate(rx, ry, rz);

			myRenderer.material = gluddleSkins[gluddleIdentity];
		}
		else
		{
			myRenderer.material = gluddleSkins[gluddleIdentity + 14];
			
			// The int range gives 170 to 189 degrees, close to a half turn.
			int facingRotation = Random.Range(170, 190);
			myTransform.eulerAngles = new Vector3(0, facingRotation, 0);
		}

	}

	/*=====================================*/
	
	public void LateUpdate()
	{
		if (!RedEye)
			myTransform.Rotate(RotateSpeed.x * MainLevelScript.DeltaTime, RotateSpeed.y * MainLevelScript.DeltaTime, RotateSpeed.z * MainLevelScript.DeltaTime);
	}

	/*=====================================*/
	
	public void OnCollisionEnter(Collision other)
	{
		if (!RedEye)
		{
			myRenderer.material = gluddleSkins[gluddleIdentity + 7];
			
			// Restores the normal skin 0.2 to 0.4 s later.
			Invoke("ResetGluddleSkin", Random.Range(0.2f, 0.4f) );
		}
	}
	
	/*=====================================*/

	public void GrowCollider()
	{
		// Needs a SphereCollider on this object. The radius is in local units, so the transform's
		// scale also enlarges it.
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
