/*
 * A ball that starts at a random tilt and shrinks each time a gluddle-tagged object or any
 * rigidbody stops touching it, destroying itself once its size drops below 0.5. PlayThisSound
 * makes a temporary tagged audio object that removes itself after the clip.
 */
using UnityEngine;

[System.Serializable]
public class ZwelBallScript : MonoBehaviour {

private Transform myTransform;
private Renderer myRenderer;
public AudioClip[] ThisSounds;
public int ThisSoundMax;
public int rx;
public int ry;
public int rz;
public float oriSize;
public Vector3 oriPos;
public float noGoRange;
public float pushRange;
public float pushPower;
public Material[] bumperskins;
public bool grow;
public float sizeMax;
public float sizeMin;
public float mySize;
public float shrinkSpeed;

void Start () {
myTransform = transform;
myRenderer = renderer;

ThisSoundMax = ThisSounds.Length;
// Integer Random.Range excludes the upper bound, so each tilt is -20 to 19 degrees.
rx = Random.Range (-20,20);
ry = Random.Range (-20,20);
rz = Random.Range (-20,20);
myTransform.Rotate(rx,ry,rz);
oriSize = transform.localScale.x;

oriPos = transform.position;
// Only the x scale is tracked; the shrink writes it to all three axes, so a stretched ball turns
// uniform on its first shrink.
mySize = myTransform.localScale.x;
shrinkSpeed = 0.5f;
}


void LateUpdate () {
}

void OnCollisionExit (Collision other) {
if (other.gameObject.tag == "gluddle" || other.rigidbody ) {
// Starting at 2 with speed 0.5 the size goes 1.5, 1.0, 0.5, then 0.0, so the ball is destroyed on
// the fourth separation.
mySize = mySize - shrinkSpeed;
myTransform.localScale = new Vector3(mySize, mySize, mySize);
if (mySize < 0.5f) Destroy(gameObject);
}
}

public void PlayThisSound(AudioClip sound, float randomPitch, float randomVolume) {
GameObject SoundObject = new GameObject("RollSound");
AudioSource Speaker = SoundObject.AddComponent<AudioSource>();
Speaker.clip = sound;
Speaker.pitch = randomPitch;
Speaker.volume = randomVolume;
SoundObject.tag = "rollerimpactsound";
Speaker.priority = 70;
Speaker.Play();
// The extra 0.1 s lets the clip end before its object is removed.
Destroy(SoundObject, (sound.length+0.1f));
}
}
