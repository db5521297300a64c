/*
 * Pushes rigidbodies within blowRange away from a portal that spins about its z axis. It also
 * reports through MainLevelScript.InPortal whether a gluddle is close.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class PortalBlueScript : MonoBehaviour
{
	// Public Variables
	public float noGoRange;
	public float blowRange;
	public float blowPower;
		
	public GluddleScript gluddleScript;
	public MainLevelScript mainLevelScript;
	public EggScript eggScript;	
	public BullsEyeScript bullseyeScript;
	public BullsEyeScript rollerScript;
	private Transform myTransform;

	public void Awake ()
	{
		myTransform = transform;
	}
				
	public void Start ()
	{
		GameObject Launchpad = GameObject.Find ("Launchpad");
		mainLevelScript = (MainLevelScript) Launchpad.GetComponent (typeof(MainLevelScript));
		if(!MainLevelScript.EnableSlowMode){
			// When slow mode is off, blowPower grows by 65%, so 10 becomes 16.5.
			blowPower = blowPower * 1.65f;
		}
	}
	
	public void Update ()
	{
		bool up = true;
		transform.Rotate (0, 0, MainLevelScript.DeltaTime * -100);
		Collider[] colliders = Physics.OverlapSphere(myTransform.position, blowRange);
		List<Rigidbody> otherRigidbodies = new List<Rigidbody>();
		
		for (int n=0; n < colliders.Length; n ++) {
			// Each rigidbody is pushed once per frame even if several of its colliders overlap,
			// and the portal's own body is excluded.
			if (colliders[n].attachedRigidbody && colliders[n].attachedRigidbody != this.rigidbody){
				bool isDuplicate = false;
				int i;
				
				for(i=0;i<otherRigidbodies.Count; i++){
					if (colliders[n].attachedRigidbody == otherRigidbodies[i]){
						isDuplicate = true;
						break;
					}
				}
				
				if(isDuplicate){
					continue;
				}
				
				otherRigidbodies.Add(colliders[n].attachedRigidbody);
				
				//Vector between the gluddle and the portal
				Vector3 displacementToForceSource = (transform.position - colliders[n].transform.position) * -1;
				float distance = displacementToForceSource.magnitude;
				
				if (colliders[n].gameObject.tag == "gluddle") {
								// Gluddles are pushed only while GluddleScript.GluddleVisible is
								// set.
								if (GluddleScript.GluddleVisible) {
										colliders [n].attachedRigidbody.AddForce (displacementToForceSource * (blowPower / distance));
								}								
				} else {
						if (colliders [n].attachedRigidbody) {
								colliders [n].attachedRigidbody.AddForce (displacementToForceSource * (blowPower / distance));
						}
				}
			
				//set mainlevelscript.inportal to true if gluddle is in range
				if (colliders [n].gameObject.tag == "gluddle") {
						// InPortal is written only for a gluddle whose gravity is on and that is
						// inside blowRange. It becomes true under noGoRange and false otherwise.
						if (colliders [n].attachedRigidbody.useGravity == up) {								
								if (distance < noGoRange) {
										mainLevelScript.InPortal = true;			
								} else {
										mainLevelScript.InPortal = false;	
								}
						}	
				}
			}
		}
	}
	
	public void Main ()
	{
		
	}
}
