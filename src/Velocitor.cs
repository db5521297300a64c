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
windUpModifier = 3;
if (!MainLevelScript.EnableSlowMode) {
windForce *= 1.7f;
windUpModifier *= 1.7f;
}

ParticleAnimator pa;
pa = GetComponent<ParticleAnimator>();
//blow up
switch (velocitorDirection) {
case 1:
pa.force = new Vector3(0, 0.15f + windForce, 0);
break;

//blow right
case 2:
pa.force = new Vector3(0.15f + windForce, 0, 0);
break;

//blow down
case 3:
pa.force = new Vector3(0, -0.15f - windForce, 0);
break;

//blow left
case 4:
pa.force = new Vector3(-0.15f - windForce, 0, 0);
break;

//blow up left
case 5:
pa.force = new Vector3(-0.15f - windForce, 0.15f + windForce, 0);
break;

//blow up right
case 6:
pa.force = new Vector3(0.15f + windForce, 0.15f + windForce, 0);
break;

//blow down right
case 7:
pa.force = new Vector3(0.15f + windForce, -0.15f - windForce, 0);
break;

//blow down left
case 8:
pa.force = new Vector3(-0.15f - windForce, -0.15f - windForce, 0);
break;

//blow up by default
default:
pa.force = new Vector3(0, 0.15f + windForce, 0);
break;
} //done

}

void OnTriggerStay (Collider gluddleClone) {
bool skipGluddle = true;
bool indarynGlued = false;
// is it a gluddle?
if (gluddleClone.transform.name == "Gluddle(Clone)") {
gluddleScript = gluddleClone.gameObject.GetComponent<GluddleScript>();
// has it been glued?
if (gluddleScript.GluddleGlued == skipGluddle) indarynGlued = true;
}
print (indarynGlued);
if (gluddleClone.attachedRigidbody && gluddleClone.transform.name != "Pickup" && indarynGlued == false) {
//blow up
switch (velocitorDirection) {
case 1:
gluddleClone.attachedRigidbody.AddForce(new Vector3(0, windForce * windUpModifier, 0), ForceMode.Impulse);
break;

//blow right
case 2:
gluddleClone.attachedRigidbody.AddForce(new Vector3(windForce, 0, 0), ForceMode.Impulse);
break;

//blow down
case 3:
gluddleClone.attachedRigidbody.AddForce(new Vector3(0, -windForce, 0), ForceMode.Impulse);
break;

//blow left
case 4:
gluddleClone.attachedRigidbody.AddForce(new Vector3(-windForce, 0, 0), ForceMode.Impulse);
break;

//blow up left
case 5:
gluddleClone.attachedRigidbody.AddForce(new Vector3(-windForce, windForce * windUpModifier, 0), ForceMode.Impulse);
break;

//blow up right
case 6:
gluddleClone.attachedRigidbody.AddForce(new Vector3(windForce, windForce * windUpModifier, 0), ForceMode.Impulse);
break;

//blow down right
case 7:
gluddleClone.attachedRigidbody.AddForce(new Vector3(windForce, -windForce, 0), ForceMode.Impulse);
break;

//blow down left
case 8:
gluddleClone.attachedRigidbody.AddForce(new Vector3(-windForce, -windForce, 0), ForceMode.Impulse);
break;

//blow up by default
default:
gluddleClone.attachedRigidbody.AddForce(new Vector3(0, windForce * windUpModifier, 0), ForceMode.Impulse);
break;
} //done
}
}

void FixedUpdate () {
//fade
if (fadeOn == true) {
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
