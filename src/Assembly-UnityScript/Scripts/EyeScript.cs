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
		GameObject gameObject = GameObject.Find("Launchpad");
		MainLevelScript mainLevelScript = (MainLevelScript)gameObject.GetComponent(typeof(MainLevelScript));
		float num = Vector3.Distance(transform.position, mainLevelScript.gluddleClone.transform.position);
		if (!(num >= (float)range))
		{
			target = mainLevelScript.gluddleClone.transform;
		}
		else
		{
			target = null;
		}
		if ((bool)target)
		{
			Quaternion b = Quaternion.LookRotation(target.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, b, UnityEngine.Time.deltaTime * 6f);
		}
		else
		{
			Quaternion b2 = Quaternion.LookRotation(new Vector3(transform.position.x + tx, transform.position.y + ty, transform.position.z - 3f) - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, b2, UnityEngine.Time.deltaTime * 1f);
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
