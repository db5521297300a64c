/*
 * Pushes every rigidbody within blowRange away from this object each frame and plays a fading
 * whoosh when a moving body is caught. Update first steps any running fade, then gathers
 * overlapping colliders, handles each rigidbody once and applies its push. StartSound raises
 * StartSound2 so the sound cannot restart until the fade has driven the volume to zero and cleared
 * it.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class VelocipoolScript : MonoBehaviour {

public float noGoRange = 0;
public float blowRange = 0;
public float blowPower = 0;
private Transform myTransform;
public bool fadeOn;
public bool StartSound2;

void Awake() {
myTransform = transform;
}

void Start () {
// Outside slow mode the push is three times stronger.
if (!MainLevelScript.EnableSlowMode) blowPower *= 3;
}

void StartFadeOn() {
fadeOn = true;
}

void StartSound() {
audio.volume = 0.05f;
audio.pitch = Random.Range (0.9f,1.1f);
audio.Play();
Invoke("StartFadeOn", 1.5f);
StartSound2 = true;
}

void Update () {
if (fadeOn == true) {
	if (audio.volume > 0) {
		// From the 0.05 start volume this takes about five or six frames to reach zero.
		audio.volume = audio.volume - 0.01f;
	}else{
		fadeOn = false;
		audio.Stop();
		StartSound2 = false;
	}
}
Collider[] hitColliders = Physics.OverlapSphere(myTransform.position, blowRange);
List<Rigidbody> hitRigidbodies = new List<Rigidbody>();
for(int i=0;i<hitColliders.Length;i++) {
    // The object's own rigidbody is skipped so it never pushes itself.
    if(hitColliders[i].attachedRigidbody  && hitColliders[i].attachedRigidbody != rigidbody){
      
    	// A body with several colliders shows up once per collider; this scan keeps it to one push
    	// per frame.
    	bool alreadyFound = false;
    	int k = 0;
			foreach(Rigidbody body in hitRigidbodies){
			if(hitColliders[i].attachedRigidbody == hitRigidbodies[k]){
			alreadyFound = true;
			break;
			}
			k++;
			}
			if(alreadyFound)continue;
				
      hitRigidbodies.Add(hitColliders[i].attachedRigidbody);
      if(hitColliders[i].transform.name != "Pickup" && !hitColliders[i].attachedRigidbody.isKinematic && StartSound2 == false) StartSound();
      // The vector runs from this object to the body, so the push is outward; its length is the
      // distance, so dividing blowPower by distance gives a force of size blowPower at any range,
      // e.g. 2 units away with blowPower 10 scales a length-2 vector by 5.
      Vector3 direction = (transform.position - hitColliders[i].transform.position) * -1.0f;
			float distance = direction.magnitude;
      hitColliders[i].attachedRigidbody.AddForce(direction * (blowPower/distance));
    	
    }
}
}


}
