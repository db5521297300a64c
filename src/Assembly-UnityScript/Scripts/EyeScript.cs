/*
 * Eye that turns toward the gluddle while it is in range and otherwise lets its gaze drift between
 * random nearby spots. Every frame it looks up Launchpad's MainLevelScript to measure the
 * distance.
 */
using System;
using UnityEngine;

[Serializable]
public class EyeScript : MonoBehaviour
{
	public Transform target;

	public int range;

	public bool waiting;

	public float tx;

	public float ty;

	public float tz;

	public virtual void Start()
	{
		range = 7;
		waiting = false;
	}
	
	public virtual void Update()
	{
		GameObject launchpad = GameObject.Find("Launchpad");
		MainLevelScript mainLevelScript = (MainLevelScript)launchpad.GetComponent(typeof(MainLevelScript));
		float distance = Vector3.Distance(transform.position, mainLevelScript.gluddleClone.transform.position);
		// Within 7 units it tracks the gluddle at rate 6; beyond that, target is cleared.
		if (!(distance >= range))
		{
			target = mainLevelScript.gluddleClone.transform;
		}
		else
		{
			target = null;
		}
		if (target)
		{
			Quaternion towardTarget = Quaternion.LookRotation(target.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, towardTarget, UnityEngine.Time.deltaTime * 6f);
		}
		else
		{
			// The idle look point is offset by tx and ty and moved 3 units toward negative z, and
			// the eye turns to it at the slower rate of 1.
			Quaternion towardSpot = Quaternion.LookRotation(new Vector3(transform.position.x + tx, transform.position.y + ty, transform.position.z - 3f) - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, towardSpot, UnityEngine.Time.deltaTime * 1f);
			// waiting keeps only one Lookoverthere pending; after 1 to 2 s it picks new offsets
			// within ±2.
			if (!waiting)
			{
				waiting = true;
				Invoke("Lookoverthere", UnityEngine.Random.Range(1f, 2f));
			}
		}
	}
	
	public virtual void Lookoverthere()
	{
		tx = UnityEngine.Random.Range(-2f, 2f);
		ty = UnityEngine.Random.Range(-2f, 2f);
		tz = UnityEngine.Random.Range(-2f, 2f);
		waiting = false;
	}
	
	public virtual void Main()
	{
	}
}
