/*
 * Trigger volume that switches off gravity for gluddles inside it and sets their Float flag.
 * Clones that leave the box are moved to the opposite side. The wrap bounds are half the
 * BoxCollider size, compared against world positions, so the box is treated as centred on the
 * world origin.
 */
using UnityEngine;
[System.Serializable]

public class AntiGravityScript : MonoBehaviour {
	public Collider GluddleClone;
	public BoxCollider boxCollider;
	
	public virtual void Awake () {
		boxCollider = GetComponent(typeof(BoxCollider)) as BoxCollider;
	}
	
	public virtual void OnTriggerStay (Collider other) {
		// Requiring useGravity to still be on means each object is changed once, not on every
		// frame it stays.
		if(other.tag == "gluddle" && other.attachedRigidbody.useGravity == true){	
			other.attachedRigidbody.useGravity = false;
			
			GluddleScript gluddleScript = other.GetComponent(typeof(GluddleScript)) as GluddleScript;
			gluddleScript.Float = true;
		} else if (other.name == "FrozenGluddle" && other.attachedRigidbody.useGravity == true){	
			other.attachedRigidbody.useGravity = false;
			
			FrozenGluddleScript frozenGluddleScript = other.GetComponent(typeof(FrozenGluddleScript)) as FrozenGluddleScript;
			frozenGluddleScript.Float = true;
		}
	}
	public virtual void OnTriggerExit (Collider other) {
		//Reset position
		if(other.gameObject.name == "Gluddle(Clone)"){
			float xpos;
			float ypos;
			//trigger:x,y position
			if (other.transform.position.x > boxCollider.size.x/2*-1 && other.transform.position.x < boxCollider.size.x/2){	
				if (other.transform.position.y < boxCollider.size.y/2*-1){
					xpos = other.transform.position.x;
					ypos = boxCollider.size.y/2;
				}else if (other.transform.position.y > boxCollider.size.y/2){
					xpos = other.transform.position.x;
					ypos = boxCollider.size.y/2*-1;
				}else{
					// Inside the box on both axes, or exactly on an edge, the object is sent to
					// the origin.
					xpos = 0;
					ypos = 0;
				}
			} else if (other.transform.position.x < boxCollider.size.x/2*-1){
				if (other.transform.position.y > boxCollider.size.y/2*-1 && other.transform.position.y < boxCollider.size.y/2){
					xpos = boxCollider.size.x/2;
					ypos = other.transform.position.y;
				}else if (other.transform.position.y < boxCollider.size.y/2*-1){
					xpos = boxCollider.size.x/2;
					ypos = boxCollider.size.y/2;
				}else{
					xpos = boxCollider.size.x/2;
					ypos = boxCollider.size.y/2*-1;
				}
			} else if (other.transform.position.x > boxCollider.size.x/2){
				if (other.transform.position.y > boxCollider.size.y/2*-1 && other.transform.position.y < boxCollider.size.y/2){
					xpos = boxCollider.size.x/2*-1;
					ypos = other.transform.position.y;
				}else if (other.transform.position.y < boxCollider.size.y/2*-1){
					xpos = boxCollider.size.x/2*-1;
					ypos = boxCollider.size.y/2;
				}else{
					xpos = boxCollider.size.x/2*-1;
					ypos = boxCollider.size.y/2*-1;
				}
			} else {
				xpos = 0;
				ypos = 0;
			}
			// Only x and y wrap; z is kept.
			other.transform.position = new Vector3(xpos,ypos,other.transform.position.z);
		}
	}
}
