/*
 * Multiplies the velocity of each eligible rigidbody by stropeForce on every physics step it stays
 * in the trigger, and plays a sound on entry that fades out after a body leaves.
 */
using UnityEngine;

[System.Serializable]
public class VelocistropeScript : MonoBehaviour {

public Collider gluddleClone;
public bool fadeOn;
public float stropeForce;
void Awake() {
fadeOn = false;
}

void OnTriggerStay (Collider other) {

// Pickups, Breakable and Bullseye objects and kinematic bodies keep their velocity.
if (other.attachedRigidbody && other.transform.name != "Pickup"
	&& other.transform.name != "Breakable" && other.transform.name != "Bullseye" && !other.attachedRigidbody.isKinematic) {
	Vector3 velocity = other.attachedRigidbody.velocity;
	// This compounds each step: stropeForce 1.1 over three steps multiplies speed by about 1.33.
	velocity.x = velocity.x * stropeForce;
	velocity.y = velocity.y * stropeForce;
	velocity.z = velocity.z * stropeForce;
	other.attachedRigidbody.velocity = velocity;
}
}

void FixedUpdate () {
//fade
if (fadeOn == true) {
// From the 0.1 entry volume the fade takes about 100 physics steps.
audio.volume = audio.volume - 0.001f;
CheckSoundStop();
}
}

void OnTriggerEnter (Collider other) {
audio.volume = 0.1f;
audio.pitch = Random.Range (0.9f,1.1f);
audio.Play();
}

void OnTriggerExit (Collider other) {
fadeOn = true;
}

void CheckSoundStop() {
if (audio.volume > 0) {
		
}else {
		fadeOn = false;
		audio.Stop();
	
}
}
}
