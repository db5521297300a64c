/*
 * A wind zone: Awake points the particle force in one of eight directions picked by
 * velocitorDirection, and OnTriggerStay pushes each non-glued, non-Pickup rigidbody inside the
 * same way, with upward parts multiplied by windUpModifier. A sound starts on entry and fades
 * after a body exits, stopping once the volume reaches zero.
 */
using UnityEngine;

[System.Serializable]
public class Velocitor : MonoBehaviour {
public int velocitorDirection;
public Collider gluddleClone;
public GluddleScript gluddleScript;

public bool fadeOn;

public float windForce;
public float windUpModifier;

void Awake () {
fadeOn = false;
// Any value set in the Inspector is replaced; outside slow mode windForce w becomes 1.7w and the
// modifier 5.1, so upward pushes become about 8.67w.
windUpModifier = 3;
if (!MainLevelScript.EnableSlowMode) {
windForce *= 1.7f;
windUpModifier *= 1.7f;
}

ParticleAnimator particles;
particles = GetComponent<ParticleAnimator>();
//blow up
switch (velocitorDirection) {
case 1:
particles.force = new Vector3(0, 0.15f + windForce, 0);
break;

//blow right
case 2:
particles.force = new Vector3(0.15f + windForce, 0, 0);
break;

//blow down
case 3:
particles.force = new Vector3(0, -0.15f - windForce, 0);
break;

//blow left
case 4:
particles.force = new Vector3(-0.15f - windForce, 0, 0);
break;

//blow up left
case 5:
particles.force = new Vector3(-0.15f - windForce, 0.15f + windForce, 0);
break;

//blow up right
case 6:
particles.force = new Vector3(0.15f + windForce, 0.15f + windForce, 0);
break;

//blow down right
case 7:
particles.force = new Vector3(0.15f + windForce, -0.15f - windForce, 0);
break;

//blow down left
case 8:
particles.force = new Vector3(-0.15f - windForce, -0.15f - windForce, 0);
break;

//blow up by default
default:
particles.force = new Vector3(0, 0.15f + windForce, 0);
break;
} //done

}

void OnTriggerStay (Collider other) {
bool isGlued = false;
// is it a gluddle?
if (other.transform.name == "Gluddle(Clone)") {
gluddleScript = other.gameObject.GetComponent<GluddleScript>();
// has it been glued?
if (gluddleScript.GluddleGlued == true) isGlued = true;
}
print (isGlued);
// Glued gluddles and Pickups are not blown.
if (other.attachedRigidbody && other.transform.name != "Pickup" && isGlued == false) {
//blow up
switch (velocitorDirection) {
case 1:
// Impulse mode adds the full amount on every physics step the body stays, so with windForce 2 in
// slow mode an upward zone adds 6 per step.
other.attachedRigidbody.AddForce(new Vector3(0, windForce * windUpModifier, 0), ForceMode.Impulse);
break;

//blow right
case 2:
other.attachedRigidbody.AddForce(new Vector3(windForce, 0, 0), ForceMode.Impulse);
break;

//blow down
case 3:
other.attachedRigidbody.AddForce(new Vector3(0, -windForce, 0), ForceMode.Impulse);
break;

//blow left
case 4:
other.attachedRigidbody.AddForce(new Vector3(-windForce, 0, 0), ForceMode.Impulse);
break;

//blow up left
case 5:
// Diagonals pair a horizontal windForce with the same boosted lift used for straight up.
other.attachedRigidbody.AddForce(new Vector3(-windForce, windForce * windUpModifier, 0), ForceMode.Impulse);
break;

//blow up right
case 6:
other.attachedRigidbody.AddForce(new Vector3(windForce, windForce * windUpModifier, 0), ForceMode.Impulse);
break;

//blow down right
case 7:
// Downward and downward-diagonal pushes get no modifier, so they are weaker than upward ones.
other.attachedRigidbody.AddForce(new Vector3(windForce, -windForce, 0), ForceMode.Impulse);
break;

//blow down left
case 8:
other.attachedRigidbody.AddForce(new Vector3(-windForce, -windForce, 0), ForceMode.Impulse);
break;

//blow up by default
default:
other.attachedRigidbody.AddForce(new Vector3(0, windForce * windUpModifier, 0), ForceMode.Impulse);
break;
} //done
}
}

void FixedUpdate () {
//fade
if (fadeOn == true) {
// From the 0.1 entry volume the fade lasts about 100 physics steps.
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
