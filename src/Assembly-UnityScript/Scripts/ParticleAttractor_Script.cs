/*
 * Pulls legacy emitter particles toward targetpos while target is set, and can make them all
 * expire soon.
 */
using System;
using UnityEngine;

[Serializable]
public class ParticleAttractor_Script : MonoBehaviour
{
	public GameObject target;

	public Vector3 targetpos;

	public float power;
	
	public ParticleAttractor_Script()
	{
		power = 5;
	}
	
	public virtual void LateUpdate()
	{
		if (target)
		{
			Particle[] particles = particleEmitter.particles;
			int count = particles.Length;
			for (int i = 0; i < count; i++)
			{
				// Velocity is proportional to the offset, so particles slow as they close in: 2
				// units away with power 5 gives speed 10. Within 0.5 units they are killed.
				Vector3 toTarget = targetpos - particles[i].position;
				if (!(toTarget.magnitude >= 0.5f))
				{
					particles[i].energy = 0;
				}
				else
				{
					particles[i].velocity = toTarget * power;
				}
			}
			// Changes take effect only once the array is written back.
			particleEmitter.particles = particles;
		}
	}
	
	public virtual void DieParticlesDie()
	{
		Particle[] particles = particleEmitter.particles;
		int count = particles.Length;
		for (int i = 0; i < count; i++)
		{
			// Energy 0.2 leaves each particle about 0.2 s to live.
			particles[i].energy = 0.2f;
		}
		particleEmitter.particles = particles;
	}
	
	public virtual void Main()
	{
	}
}
