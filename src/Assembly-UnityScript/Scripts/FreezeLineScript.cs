/*
 * Pulses the material colour between colorStart and colorEnd, each line with its own random
 * period.
 */
using System;
using UnityEngine;

[Serializable]
public class FreezeLineScript : MonoBehaviour
{
	public Color colorStart;

	public Color colorEnd;

	public float duration;

	public Renderer myRenderer;

	public virtual void Start()
	{
		myRenderer = renderer;
		duration = UnityEngine.Random.Range(0.75f, 1.25f);
	}
	
	public virtual void Update()
	{
		// With duration 1 at time 1.5, PingPong gives 0.5, so the colour is halfway.
		float blend = Mathf.PingPong(Time.time, duration) / duration;
		myRenderer.material.color = Color.Lerp(colorStart, colorEnd, blend);
	}
	
	public virtual void Main()
	{
	}
}
